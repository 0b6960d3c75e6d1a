using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using com.mtiks.winmobile;

namespace QuickBrowser
{
    public partial class App : Application
    {


        // Easy access to the root frame of the Phone Application
        public PhoneApplicationFrame RootFrame { get; private set; }





        // Constructor
        public App()
        {
            // Global handler for uncaught exceptions. 
            UnhandledException += Application_UnhandledException;

            // Standard Silverlight initialization
            InitializeComponent();

            // Phone-specific initialization
            InitializePhoneApplication();

            // Show graphics profiling information while debugging.
            if (Debugger.IsAttached)
            {
                // Display the current frame rate counters
                Application.Current.Host.Settings.EnableFrameRateCounter = true;

                // Prevent the screen from turning off while under the debugger by disabling
                // the application's idle detection.
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }

        }

        // Code to execute when the application is launching (eg, from Start)
        // This code will not execute when the application is reactivated
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
            // Launching and Activated are exclusive, so analytics must start in both to cover a
            // fresh start and a return from the background.
            mtiks.Instance.Start("YOUR_MTIKS_APP_KEY", System.Reflection.Assembly.GetExecutingAssembly());
        }

        // Code to execute when the application is activated (brought to foreground)
        // This code will not execute when the application is first launched
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
            // Reactivation skips Application_Launching, so the analytics session is started again
            // here.
            mtiks.Instance.Start("YOUR_MTIKS_APP_KEY", System.Reflection.Assembly.GetExecutingAssembly());
           
            }


        // Code to execute when the application is deactivated (sent to background)
        // This code will not execute when the application is closing
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
            // Deactivated and Closing are exclusive; stopping in both ends the analytics session
            // however the app leaves the foreground.
            mtiks.Instance.Stop();
           
           
        }

        // Code to execute when the application is closing (eg, user hit Back)
        // This code will not execute when the application is deactivated
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
            mtiks.Instance.Stop();
          
        }



        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
        }

        // Code to execute on Unhandled Exceptions
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // Every exception except one whose message is exactly "ExitFlag" is marked handled so
            // the app keeps running; an "ExitFlag" exception stays unhandled and ends the app.
            if (e.ExceptionObject.Message != "ExitFlag" )
            

                e.Handled = true;
        }





        #region Phone application initialization

        // Avoid double-initialization
        private bool phoneApplicationInitialized = false;

        // Do not add any additional code to this method
        private void InitializePhoneApplication()
        {
            // The constructor is the only caller, but the flag makes a second call a no-op rather
            // than creating a second frame.
            if (phoneApplicationInitialized)
                return;

            // Create the frame but don't set it as RootVisual yet; this allows the splash
            // screen to remain active until the application is ready to render.
            RootFrame = new PhoneApplicationFrame();
            // RootVisual is set only after the first navigation completes, so the splash screen
            // stays up until the first page can render.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // Handle navigation failures
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            // Set last, so the flag is true only once the frame and both handlers are in place.
            phoneApplicationInitialized = true;
        }

        // Do not add any additional code to this method
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // Set the root visual to allow the application to render
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // Remove this handler since it is no longer needed
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion
    }
}
