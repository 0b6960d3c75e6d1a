/*
 * Help page whose Done button navigates forward to MainPage by URI, adding a new back-stack entry
 * rather than going back, while the back key keeps its default behavior.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.IO.IsolatedStorage;
using Microsoft.Phone.Controls;

namespace QuickBrowser
{
    public partial class help : PhoneApplicationPage
    {
        IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;
        public help()
        {
            InitializeComponent();
        }

        private void buttonDone_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("//MainPage.xaml", UriKind.Relative)); 
        }

        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            base.OnBackKeyPress(e);
        }

   

    }
}
