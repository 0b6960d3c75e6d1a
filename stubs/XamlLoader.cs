// Stand-in for the phone's XAML reader: builds an embedded XAML file's tree onto the given object. It creates
// each element, sets the properties that the stand-in type has (the rest, attached properties and
// StaticResource are a renderer's and are skipped), registers each x:Name for FindName, wires each event to
// the root object's method of that name and fills property elements.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Xml.Linq;
using Microsoft.Phone.Shell;

namespace Stubs
{
    static class XamlLoader
    {
        const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        static readonly XName XName = XName.Get("Name", "http://schemas.microsoft.com/winfx/2006/xaml");

        internal static void Load(object component, Uri resourceLocator)
        {
            string file = resourceLocator.OriginalString.Split("component/")[1];
            using Stream stream = component.GetType().Assembly.GetManifestResourceStream(file);
            Build(XElement.Load(stream), component, component);
        }

        static void Build(XElement xml, object target, object root)
        {
            Type type = target.GetType();
            foreach (XAttribute attribute in xml.Attributes())
            {
                string name = attribute.Name.LocalName, value = attribute.Value;
                if (attribute.Name == XName)
                {
                    ((FrameworkElement)root).Names[value] = target;
                    if (target is FrameworkElement element) element.Name = value;
                }
                else if (type.GetEvent(name) is EventInfo e)
                    e.AddEventHandler(target, Delegate.CreateDelegate(e.EventHandlerType, root,
                        root.GetType().GetMethod(value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)));
                else if (attribute.Name.Namespace == XNamespace.None && !value.StartsWith("{") && type.GetProperty(name) is PropertyInfo p && p.CanWrite)
                    p.SetValue(target, p.PropertyType.IsEnum ? Enum.Parse(p.PropertyType, value) : Convert.ChangeType(value, p.PropertyType));
            }
            foreach (XElement child in xml.Elements())
            {
                string[] parts = child.Name.LocalName.Split('.');
                if (parts.Length == 1)
                    ((IList)(target as FrameworkElement)?.Children ?? ((ApplicationBar)target).Buttons).Add(Create(child, root));
                else if (type.GetProperty(parts[1]) is PropertyInfo p)
                    foreach (XElement item in child.Elements())
                        if (p.GetValue(target) is IList list) list.Add(Create(item, root));
                        else p.SetValue(target, Create(item, root));
            }
        }

        static object Create(XElement xml, object root)
        {
            string space = xml.Name.NamespaceName == Presentation ? "System.Windows.Controls" : xml.Name.NamespaceName.Split(':', ';')[1];
            object element = Activator.CreateInstance(typeof(XamlLoader).Assembly.GetType(space + "." + xml.Name.LocalName, true));
            Build(xml, element, root);
            return element;
        }
    }
}
