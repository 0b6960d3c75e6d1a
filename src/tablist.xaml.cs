/*
 * Shows a list of up to ten saved entries from the application's isolated settings and lets the
 * user pick one. On load, each of ten text blocks is filled with its number and the value stored
 * under the matching key, page1 through page10. Tapping an entry requests navigation to
 * MainPage.xaml and stores that entry's number under the key tab, the shared setting that carries
 * the choice. On arrival, the page also reads tab back into a field.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.IO.IsolatedStorage;

namespace QuickBrowser
{
    public partial class tablist : PhoneApplicationPage
    {
        /// <summary>
        /// ApplicationSettings is a single per-application store, so values written here can be
        /// read by other pages that use the same keys.
        /// </summary>
        private IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;
        /// <summary>
        /// Holds the tab number read on arrival; it is filled by an int cast, so the stored value
        /// must be a boxed int.
        /// </summary>
        private int WebIndex;

        public tablist()
        {
            InitializeComponent();
        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Each key must already exist, because the indexer is used with no check; the stored
            // value is appended as text after the prefix, so if page1 holds abc the block shows 1.
            // abc.
            textBlock1.Text = "1. " + settings["page1"];
            textBlock2.Text = "2. " + settings["page2"];
            textBlock3.Text = "3. " + settings["page3"];
            textBlock4.Text = "4. " + settings["page4"];
            textBlock5.Text = "5. " + settings["page5"];
            textBlock6.Text = "6. " + settings["page6"];
            textBlock7.Text = "7. " + settings["page7"];
            textBlock8.Text = "8. " + settings["page8"];
            textBlock9.Text = "9. " + settings["page9"];
            textBlock10.Text = "10. " + settings["page10"];
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // Requires tab to be present and to hold an int; otherwise the lookup or the cast
            // throws.
            WebIndex = (int)settings["tab"];
        }

        private void textBlock1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            NavigationService.Navigate(new Uri("//MainPage.xaml", UriKind.Relative));
            // The number stored is the tapped block's 1-based position, matching its page key; for
            // example, tapping the third block stores 3, which pairs with page3.
            settings["tab"] = 1;  
        }

        private void textBlock2_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            NavigationService.Navigate(new Uri("//MainPage.xaml", UriKind.Relative));
            settings["tab"] = 2;  
        }

        private void textBlock3_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            NavigationService.Navigate(new Uri("//MainPage.xaml", UriKind.Relative));
            settings["tab"] = 3;  
        }

        private void textBlock4_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            NavigationService.Navigate(new Uri("//MainPage.xaml", UriKind.Relative));
            settings["tab"] = 4;  
        }

        private void textBlock5_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            NavigationService.Navigate(new Uri("//MainPage.xaml", UriKind.Relative));
            settings["tab"] = 5;  
        }

        private void textBlock6_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            NavigationService.Navigate(new Uri("//MainPage.xaml", UriKind.Relative));
            settings["tab"] = 6;  
        }

        private void textBlock7_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            NavigationService.Navigate(new Uri("//MainPage.xaml", UriKind.Relative));
            settings["tab"] = 7;  
        }

        private void textBlock8_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            NavigationService.Navigate(new Uri("//MainPage.xaml", UriKind.Relative));
            settings["tab"] = 8;  
        }

        private void textBlock9_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            NavigationService.Navigate(new Uri("//MainPage.xaml", UriKind.Relative));
            settings["tab"] = 9;  
        }

        private void textBlock10_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            NavigationService.Navigate(new Uri("//MainPage.xaml", UriKind.Relative));
            // This is the last of the ten handlers, which differ only in the number they store.
            settings["tab"] = 10;  
        }
    }
}
