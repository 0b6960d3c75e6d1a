// Stand-in for the phone's Silverlight runtime (System.Windows and the namespaces below it): only the types
// and members that the app calls, with no layout, styles or drawing. Elements keep their children so that
// the device can show the screen.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Interop;
using Microsoft.Phone.Controls;
using Stubs;

namespace System.Windows
{
    public class Application
    {
        internal PhoneApplicationFrame Frame;

        public Application()
        {
            // Each start of the app reads the settings store anew.
            Current = this;
            IO.IsolatedStorage.IsolatedStorageSettings.Load();
        }

        public static Application Current { get; private set; }
        public object RootVisual { get; set; }
        public SilverlightHost Host { get; } = new SilverlightHost();
        public List<object> ApplicationLifetimeObjects { get; } = new List<object>();
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component, Uri resourceLocator) => XamlLoader.Load(component, resourceLocator);

        internal bool Handles(Exception exception)
        {
            var args = new ApplicationUnhandledExceptionEventArgs(exception);
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception exception) { ExceptionObject = exception; }
        public Exception ExceptionObject { get; }
        public bool Handled { get; set; }
    }

    public class RoutedEventArgs : EventArgs { }

    public enum Visibility { Visible, Collapsed }

    public class FrameworkElement
    {
        internal readonly List<FrameworkElement> Children = new List<FrameworkElement>();
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();
        internal string Name;
        public Visibility Visibility { get; set; }
        public event EventHandler<RoutedEventArgs> Loaded;
        /// <summary>
        /// Looks only in this element's own name table, which the loader fills on the page root, so
        /// on a child it gives null where Silverlight would search the whole namescope.
        /// </summary>
        public object FindName(string name) => Names.GetValueOrDefault(name);
        internal void RaiseLoaded() => Loaded?.Invoke(this, new RoutedEventArgs());
        // What the device's screen shows of this element, or null for none.
        internal virtual string Shown => null;
    }

    public static class MessageBox
    {
        /// <summary>
        /// Prints the text and returns at once with no result, where Silverlight shows a modal box
        /// and returns a MessageBoxResult.
        /// </summary>
        public static void Show(string messageBoxText) => Device.Current.Show("message: " + messageBoxText);
    }
}

namespace System.Windows.Controls
{
    public class Grid : FrameworkElement { }
    public class StackPanel : FrameworkElement { }
    public class Canvas : FrameworkElement { }

    public class TextBlock : FrameworkElement, ITap
    {
        public string Text { get; set; } = "";
        public event EventHandler<MouseButtonEventArgs> MouseLeftButtonDown;
        internal override string Shown => Text;
        void ITap.Tap() => MouseLeftButtonDown?.Invoke(this, new MouseButtonEventArgs());
    }

    public class TextBox : FrameworkElement
    {
        public string Text { get; set; } = "";
        internal override string Shown => Text;
    }

    public class Button : FrameworkElement, ITap
    {
        public object Content { get; set; }
        public event EventHandler<RoutedEventArgs> Click;
        internal override string Shown => Content?.ToString();
        void ITap.Tap() => Click?.Invoke(this, new RoutedEventArgs());
    }

    public class ListBox : FrameworkElement
    {
        public List<object> Items { get; } = new List<object>();
        public int SelectedIndex { get; set; } = -1;
        internal override string Shown => string.Join(" | ", Items.Select((item, i) => i == SelectedIndex ? "[" + item + "]" : item));
    }
}

namespace System.Windows.Input
{
    public class MouseButtonEventArgs : RoutedEventArgs { }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
        internal NavigationEventArgs(Uri uri) { Uri = uri; }
        public Uri Uri { get; }
    }

    public class NavigatingCancelEventArgs : EventArgs { }
    public class NavigationFailedEventArgs : EventArgs { }

    // Holds the frame's pages and carries out its navigations; the stand-in frame is its own navigation
    // service, so a page's NavigationService is its frame.
    public class NavigationService
    {
        readonly List<(Uri Uri, PhoneApplicationPage Page)> pages = new List<(Uri, PhoneApplicationPage)>();
        Uri pending;

        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;
        internal PhoneApplicationPage Page => pages.Count == 0 ? null : pages[^1].Page;
        internal bool Pending => pending != null;

        // Only queues the change; the device carries it out once the running handler has returned.
        public bool Navigate(Uri source)
        {
            pending = source;
            return true;
        }

        internal void Complete()
        {
            Uri uri = pending;
            pending = null;
            string name = IO.Path.GetFileNameWithoutExtension(uri.OriginalString);
            // Picks the page class by the address's file name alone, ignoring its folders, where
            // Silverlight loads the XAML file at that path.
            Type type = Application.Current.GetType().Assembly.GetTypes().FirstOrDefault(t => t.Name == name && t.IsSubclassOf(typeof(PhoneApplicationPage)));
            if (type == null)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
                return;
            }
            Page?.NavigatingFrom();
            var page = (PhoneApplicationPage)type.GetConstructor(Type.EmptyTypes).Invoke(Reflection.BindingFlags.DoNotWrapExceptions, null, null, null);
            page.NavigationService = this;
            pages.Add((uri, page));
            Arrive();
        }

        /// <summary>
        /// Gives false with fewer than two pages, where Silverlight's GoBack returns nothing and
        /// throws when there is no page to go back to.
        /// </summary>
        internal bool GoBack()
        {
            if (pages.Count < 2) return false;
            Page.NavigatingFrom();
            pages.RemoveAt(pages.Count - 1);
            Arrive();
            return true;
        }

        void Arrive()
        {
            var args = new NavigationEventArgs(pages[^1].Uri);
            Navigated?.Invoke(this, args);
            Page.NavigatedTo(args);
            Page.RaiseLoaded();
        }
    }
}

// The app names these namespaces in using lines but calls none of their types.
namespace System.Windows.Documents { internal class Placeholder { } }
namespace System.Windows.Ink { internal class Placeholder { } }
namespace System.Windows.Media.Animation { internal class Placeholder { } }
