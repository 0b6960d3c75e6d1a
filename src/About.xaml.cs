/*
 * Shows the app's about text, opens a Marketplace search when button1 is tapped and then posts a
 * named event through mtiks.Instance, and moves to the help page by URI from help_Click_1.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using com.mtiks.winmobile;
using Microsoft.Phone.Tasks;
using System.IO.IsolatedStorage;

namespace QuickBrowser
{
    public partial class About : PhoneApplicationPage
    {
        public About()
        {
            InitializeComponent();
            textBlock1.Text = "A GarritoDev creation \n \n Version 1.8 \n \n Email: dev@developer.example \n with comments/questions.";
         }

        private void button1_Click_1(object sender, RoutedEventArgs e)
        {
            // Both the search term and the event name are fixed, and the event is posted with no
            // attributes.
            MarketplaceSearchTask marketplaceSearchTask = new MarketplaceSearchTask();
            marketplaceSearchTask.SearchTerms = "GarritoDev";
            marketplaceSearchTask.Show();
            mtiks.Instance.postEventAttributes("See my free apps", null);
        }

        private void help_Click_1(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("//help.xaml", UriKind.Relative)); 
        }
    }
}
