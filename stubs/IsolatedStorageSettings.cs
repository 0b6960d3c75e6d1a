// Stand-in for the phone's application settings store: the app's one store, kept in a file beside the app's
// assembly, read each time the app starts and written when the app ends and on Save(). Each value is kept
// with its type, through the DataContract serializer.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Linq;

namespace System.IO.IsolatedStorage
{
    public sealed class IsolatedStorageSettings
    {
        static readonly string FilePath = Path.Combine(AppContext.BaseDirectory, "ApplicationSettings.xml");
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static IsolatedStorageSettings ApplicationSettings { get; private set; }

        public object this[string key]
        {
            get => values[key];
            set => values[key] = value;
        }

        public bool Contains(string key) => values.ContainsKey(key);
        public bool Remove(string key) => values.Remove(key);

        public void Save() => new XElement("settings", values.Select(pair => new XElement("entry",
            new XAttribute("key", pair.Key), new XAttribute("type", pair.Value.GetType().AssemblyQualifiedName), ToXml(pair.Value)))).Save(FilePath);

        internal static void Load()
        {
            ApplicationSettings = new IsolatedStorageSettings();
            if (!File.Exists(FilePath)) return;
            foreach (XElement entry in XElement.Load(FilePath).Elements())
                ApplicationSettings.values[(string)entry.Attribute("key")] =
                    new DataContractSerializer(Type.GetType((string)entry.Attribute("type"))).ReadObject(entry.Elements().First().CreateReader());
        }

        static XElement ToXml(object value)
        {
            var document = new XDocument();
            using (XmlWriter writer = document.CreateWriter())
                new DataContractSerializer(value.GetType()).WriteObject(writer, value);
            return document.Root;
        }
    }
}
