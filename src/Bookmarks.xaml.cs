/*
 * Keeps named URL bookmarks in isolated-storage application settings under key "s" and lists their
 * names in listBox1, whose rows match SList by index. The constructor loads the list and, if key
 * "7" holds a URL, opens the add form filled with it and removes the key so it is offered once.
 * Leaving the page writes SList back. Go stores the chosen URL under "page" plus the tab number
 * from "tab" and returns to MainPage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Runtime.Serialization;
using System.IO.IsolatedStorage;

namespace QuickBrowser
{
    public partial class Bookmarks : PhoneApplicationPage
    {
        /// <summary>
        /// Order matches listBox1 rows, so listBox1.SelectedIndex is used directly as an SList
        /// index.
        /// </summary>
        List<garritoMark> SList = new List<garritoMark>();
        IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;
        /// <summary>
        /// Tells ok_btn_Click whether to replace the selected bookmark or append a new one.
        /// </summary>
        EditAdd EditOrAdd = Bookmarks.EditAdd.add;
        private enum EditAdd { edit, add }

        /// <summary>
        /// Tab number read from setting "tab" each time the page is shown, used to build the "page"
        /// key in go_btn_Click.
        /// </summary>
        int WebIndex;

        public Bookmarks()
        {
            InitializeComponent();
            if (settings.Contains("s"))
            {
                SList = settings["s"] as List<garritoMark>;
            }
            BindBookmarks();
            if (settings.Contains("7"))
            {
                bmGrid.Visibility = System.Windows.Visibility.Visible;
                urlTXT.Text = (string)settings["7"];
                EditOrAdd = Bookmarks.EditAdd.add;
                settings.Remove("7");
            }
        }

        protected override void OnNavigatingFrom(System.Windows.Navigation.NavigatingCancelEventArgs e)
        {
            base.OnNavigatingFrom(e);
            // Saving on every navigation away lets adds, edits and deletes persist with no
            // separate save step.
            settings["s"] = SList;
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            WebIndex = (int)settings["tab"];
        }


        void BindBookmarks()
        {
            listBox1.Items.Clear();
            foreach (garritoMark ele in SList)
            {
                listBox1.Items.Add(ele.Name);
            }
            // Selects the last row, which after ok_btn_Click is the entry just appended; on an
            // empty list this sets -1, leaving nothing selected.
            listBox1.SelectedIndex = listBox1.Items.Count - 1;
        }

        private void add_btn_Click(object sender, EventArgs e)
        {
            EditOrAdd = Bookmarks.EditAdd.add;
            bmGrid.Visibility = System.Windows.Visibility.Visible;
            nameTXT.Text = "";
            urlTXT.Text = "http://www.";
        }

        private void delete_btn_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedIndex < 0) return;
            SList.RemoveAt(listBox1.SelectedIndex);
            BindBookmarks();
        }

        private void edit_btn_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedIndex < 0) return;
            EditOrAdd = Bookmarks.EditAdd.edit;
            bmGrid.Visibility = System.Windows.Visibility.Visible;
            FillTxtBoxes();
        }

        private void go_btn_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedIndex < 0) return;
            // Tabs 1 to 10 map to settings keys "page1" to "page10".
            settings["page" + WebIndex] = SList[listBox1.SelectedIndex].URL;
         
            NavigationService.Navigate(new Uri("//MainPage.xaml", UriKind.Relative));
        }

        private void ok_btn_Click(object sender, RoutedEventArgs e)
        {
            bool nameFree = true;
            foreach (garritoMark ele in SList)
            {
                // A clash is ignored only when editing and the matching entry is the one being
                // edited, so keeping a bookmark's own name passes.
                if (ele.Name == nameTXT.Text && !(EditOrAdd == Bookmarks.EditAdd.edit && SList.IndexOf(ele) == listBox1.SelectedIndex))
                {
                    MessageBox.Show("名称已经被使用");
                    nameFree = false;
                }
            }
            if (nameFree)
            {
                if (EditOrAdd == Bookmarks.EditAdd.edit)
                {
                    // Edit removes then appends, so an edited bookmark moves to the end: editing
                    // item 0 of [A, B, C] gives [B, C, A'].
                    SList.RemoveAt(listBox1.SelectedIndex);
                }
                SList.Add(new garritoMark(nameTXT.Text, urlTXT.Text));

                BindBookmarks();
                bmGrid.Visibility = System.Windows.Visibility.Collapsed;
            }

        }

        void FillTxtBoxes()
        {
            nameTXT.Text = SList[listBox1.SelectedIndex].Name;
            urlTXT.Text=SList[listBox1.SelectedIndex].URL   ;
        }


    }

    [DataContract]
    public class garritoMark
    {
        private string name;
        private string url;
        [DataMember]
        public string Name { get { return name; } set { this.name = value; } }
        [DataMember]
        public string URL { get { return url; } set { url = value; } }
        public garritoMark(string name, string url)
        {
            Name = name;
            URL = url;
        }
    }

}
