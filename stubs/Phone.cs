// Stand-in for the phone's own libraries (Microsoft.Phone.Controls, .Shell and .Tasks): only the types and
// members that the app calls. The browser control renders nothing: it keeps the address it is sent to and
// reports it as reached.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Navigation;
using Microsoft.Phone.Shell;
using Stubs;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationFrame : NavigationService
    {
        public PhoneApplicationFrame() { Application.Current.Frame = this; }
    }

    public class PhoneApplicationPage : FrameworkElement
    {
        public NavigationService NavigationService { get; internal set; }
        public ApplicationBar ApplicationBar { get; set; }
        protected virtual void OnNavigatedTo(NavigationEventArgs e) { }
        protected virtual void OnNavigatingFrom(NavigatingCancelEventArgs e) { }
        protected virtual void OnBackKeyPress(CancelEventArgs e) { }
        internal void NavigatedTo(NavigationEventArgs e) => OnNavigatedTo(e);
        internal void NavigatingFrom() => OnNavigatingFrom(new NavigatingCancelEventArgs());
        internal void BackKeyPress(CancelEventArgs e) => OnBackKeyPress(e);
    }

    public class WebBrowser : FrameworkElement
    {
        Uri source;
        public event EventHandler<NavigationEventArgs> Navigated;
        internal override string Shown => source?.ToString() ?? "";

        /// <summary>
        /// Raises Navigated at once, before Navigate returns, and loads nothing; the phone's
        /// browser works asynchronously and raises it only once the page has loaded.
        /// </summary>
        public void Navigate(Uri uri)
        {
            source = uri;
            Navigated?.Invoke(this, new NavigationEventArgs(uri));
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode { Enabled, Disabled }

    public class LaunchingEventArgs : EventArgs { }
    public class ClosingEventArgs : EventArgs { }
    public class ActivatedEventArgs : EventArgs { }
    public class DeactivatedEventArgs : EventArgs { }

    public class PhoneApplicationService
    {
        public PhoneApplicationService() { Current = this; }
        public static PhoneApplicationService Current { get; private set; }
        public IdleDetectionMode UserIdleDetectionMode { get; set; }
        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ClosingEventArgs> Closing;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        internal void Launch() => Launching?.Invoke(this, new LaunchingEventArgs());
        internal void Close() => Closing?.Invoke(this, new ClosingEventArgs());
        internal void Activate() => Activated?.Invoke(this, new ActivatedEventArgs());
        internal void Deactivate() => Deactivated?.Invoke(this, new DeactivatedEventArgs());
    }

    public class ApplicationBar
    {
        public List<ApplicationBarMenuItem> Buttons { get; } = new List<ApplicationBarMenuItem>();
        public List<ApplicationBarMenuItem> MenuItems { get; } = new List<ApplicationBarMenuItem>();
    }

    public class ApplicationBarMenuItem : ITap
    {
        public string Text { get; set; }
        public event EventHandler Click;
        void ITap.Tap() => Click?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Here the icon button derives from the menu item class, so both kinds are one type; on the
    /// phone they are separate classes.
    /// </summary>
    public class ApplicationBarIconButton : ApplicationBarMenuItem { }
}

namespace Microsoft.Phone.Tasks
{
    public class MarketplaceSearchTask
    {
        public string SearchTerms { get; set; }
        public void Show() => Device.Current.Leave("store search: " + SearchTerms);
    }
}
