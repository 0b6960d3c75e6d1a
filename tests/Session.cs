using System;
using System.IO;
using QuickBrowser;
using Stubs;
using Xunit;

// The store is one per app, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Starts the app on the stand-in phone as the example does and takes the user's actions as lines.
    class Session
    {
        readonly StringWriter output = new StringWriter();
        readonly Device device;

        // Starts the app anew; what the store held stays.
        public Session()
        {
            device = new Device(new App(), output);
            device.Start(new Uri("/MainPage.xaml", UriKind.Relative));
            Started = output.ToString();
        }

        public string Started { get; }

        // Starts the app on an empty store.
        public static Session Fresh()
        {
            File.Delete(Path.Combine(AppContext.BaseDirectory, "ApplicationSettings.xml"));
            return new Session();
        }

        // Returns what the device printed for these actions.
        public string Do(params string[] actions)
        {
            output.GetStringBuilder().Clear();
            foreach (string action in actions) device.Do(action);
            return output.ToString();
        }
    }
}
