// Stand-in for the analytics client: it sends nothing and shows each call on the device's output.
using System.Collections.Generic;
using System.Reflection;
using Stubs;

namespace com.mtiks.winmobile
{
    public class mtiks
    {
        public static mtiks Instance { get; } = new mtiks();
        public void Start(string appKey, Assembly assembly) => Device.Current.Show("analytics: session start");
        public void Stop() => Device.Current.Show("analytics: session stop");
        public void postEventAttributes(string eventName, Dictionary<string, string> attributes) => Device.Current.Show("analytics: event " + eventName);
    }
}
