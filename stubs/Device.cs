// Stand-in for the phone itself: it starts the app, takes the user's actions one line at a time (tap NAME,
// type NAME TEXT, select NAME INDEX, back, close) and after each prints what the screen shows.
using System;
using System.ComponentModel;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace Stubs
{
    interface ITap
    {
        void Tap();
    }

    public class Device
    {
        internal static Device Current;
        readonly Application app;
        readonly TextWriter output;
        string leaving;
        bool away;
        bool running = true;

        public Device(Application app, TextWriter output)
        {
            this.app = app;
            this.output = output;
            Current = this;
        }

        PhoneApplicationFrame Frame => app.Frame;
        static PhoneApplicationService Service => PhoneApplicationService.Current;

        public void Run(Uri firstPage, TextReader actions)
        {
            Start(firstPage);
            string line;
            while (running && (line = actions.ReadLine()) != null) Do(line);
            if (running) Do("close");
        }

        public void Start(Uri firstPage)
        {
            Frame.Navigate(firstPage);
            Handle(Frame.Complete);
            Handle(Service.Launch);
            Screen();
        }

        public void Do(string line)
        {
            string[] words = line.Split(' ', 3);
            object target = words.Length > 1 ? Frame.Page.FindName(words[1]) : null;
            // Any next action brings the app back through Activated, with its pages still in
            // memory; a phone brings the app back when the user returns to it and may have
            // discarded its objects in the meantime.
            if (away)
            {
                away = false;
                Handle(Service.Activate);
            }
            switch (words[0])
            {
                case "tap" when target is ITap tappable: Handle(tappable.Tap); break;
                case "type" when target is TextBox box: box.Text = words.Length > 2 ? words[2] : ""; break;
                case "select" when target is ListBox list && int.TryParse(words.Last(), out int index): list.SelectedIndex = index; break;
                case "back": Handle(Back); break;
                case "close": Handle(Close); break;
                default: output.WriteLine("? " + line); return;
            }
            if (leaving != null && running)
            {
                Show(leaving);
                leaving = null;
                away = true;
                Handle(Service.Deactivate);
            }
            if (running && !away) Screen();
        }

        internal void Show(string text) => output.WriteLine(text);

        // The app is left for what the device shows instead, once the running handler has returned.
        internal void Leave(string shown) => leaving = shown;

        // Runs app code, then the navigations it queued. An exception goes to Application.UnhandledException;
        // left unhandled, it ends the app.
        void Handle(Action action)
        {
            while (running && action != null)
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    if (!app.Handles(e)) End();
                }
                action = Frame.Pending ? Frame.Complete : null;
            }
        }

        void Back()
        {
            var args = new CancelEventArgs();
            Frame.Page.BackKeyPress(args);
            if (!args.Cancel && !Frame.GoBack()) Close();
        }

        void Close()
        {
            Service.Close();
            End();
        }

        void End()
        {
            running = false;
            IsolatedStorageSettings.ApplicationSettings.Save();
            output.WriteLine("-- the app has ended");
        }

        void Screen()
        {
            PhoneApplicationPage page = Frame.Page;
            output.WriteLine("== " + page.GetType().Name);
            Walk(page);
            if (page.ApplicationBar != null)
                output.WriteLine("app bar: " + string.Join(", ", page.ApplicationBar.Buttons.Select(b => b.Text))
                    + string.Concat(page.ApplicationBar.MenuItems.Select(m => "; " + m.Text)));
        }

        void Walk(FrameworkElement element)
        {
            if (element.Visibility == Visibility.Collapsed) return;
            if (element.Shown != null) output.WriteLine(element.GetType().Name + " " + element.Name + ": " + element.Shown);
            foreach (FrameworkElement child in element.Children) Walk(child);
        }
    }
}
