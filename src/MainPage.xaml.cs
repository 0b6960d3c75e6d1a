using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using System.IO.IsolatedStorage;

namespace QuickBrowser
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// "page1" to "page10" hold each tab's address and "tab" the current tab, 1 to 10; the tab list and
        /// the bookmarks read them unguarded, so they are stored here first.
        /// </summary>
        IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;
        int WebIndex;

        public MainPage()
        {
            InitializeComponent();
            for (int i = 1; i <= 10; i++)
            {
                if (!settings.Contains("page" + i)) settings["page" + i] = "";
            }
            if (!settings.Contains("tab")) settings["tab"] = 1;
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // Opens the current tab's address, which a tab picked in the list or a bookmark sent by go set.
            WebIndex = (int)settings["tab"];
            urlTXT.Text = (string)settings["page" + WebIndex];
            if (urlTXT.Text != "") webBrowser1.Navigate(new Uri(urlTXT.Text));
        }

        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            // The other pages come back here by navigating forward, so Back would walk them again; App lets
            // this one exception end the app.
            throw new Exception("ExitFlag");
        }

        private void webBrowser1_Navigated(object sender, NavigationEventArgs e)
        {
            urlTXT.Text = e.Uri.ToString();
            settings["page" + WebIndex] = urlTXT.Text;
        }

        private void go_btn_Click(object sender, EventArgs e)
        {
            webBrowser1.Navigate(new Uri(urlTXT.Text));
        }

        private void tabs_btn_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("//tablist.xaml", UriKind.Relative));
        }

        private void bookmarks_btn_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("//Bookmarks.xaml", UriKind.Relative));
        }

        private void add_btn_Click(object sender, EventArgs e)
        {
            // Bookmarks opens its add form with the address under "7".
            settings["7"] = urlTXT.Text;
            NavigationService.Navigate(new Uri("//Bookmarks.xaml", UriKind.Relative));
        }

        private void about_menu_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("//About.xaml", UriKind.Relative));
        }
    }
}
