/*
 * Drives the Bookmarks page through the device: adding, deleting, editing and opening bookmarks,
 * and keeping them in the store. Each action's output is the screen printed after it, so the tests
 * assert on the ListBox line, where the selected entry is in brackets. Every test but the last
 * starts on an empty store. The last test closes the app, then starts a new Session without
 * clearing the file, so the list is read back from the store.
 */
using System.IO.IsolatedStorage;
using Xunit;

namespace Tests
{
    public class BookmarksTests
    {
        static string Add(Session phone, string name) =>
            phone.Do("tap add_btn", "type nameTXT " + name, "type urlTXT http://" + name + ".example", "tap ok_btn");

        [Fact]
        public void DeleteRemovesTheSelectedAndOnAnEmptyListDeleteEditAndGoDoNothing()
        {
            var phone = Session.Fresh();
            phone.Do("tap bookmarks_btn");
            // On an empty list, none of the three taps opens the form or returns to the main page.
            string empty = phone.Do("tap delete_btn", "tap edit_btn", "tap go_btn");
            Assert.DoesNotContain("nameTXT", empty);
            Assert.DoesNotContain("== MainPage", empty);
            Add(phone, "a");
            Add(phone, "b");
            Assert.Contains("ListBox listBox1: a | b | [c]\n", Add(phone, "c"));
            // Entry 1 is b, so deleting it leaves a and c.
            Assert.Contains("ListBox listBox1: a | [c]\n", phone.Do("select listBox1 1", "tap delete_btn"));
        }

        [Fact]
        public void AddListsTheNewBookmarkAndANameAlreadyUsedShowsTheMessage()
        {
            var phone = Session.Fresh();
            string form = phone.Do("tap bookmarks_btn", "tap add_btn");
            Assert.Contains("TextBox nameTXT: \n", form);
            Assert.Contains("TextBox urlTXT: http://www.\n", form);
            Assert.Contains("ListBox listBox1: [a]\n", Add(phone, "a"));
            // A second "a" prints the message, then the page is back on its list with one entry.
            Assert.Contains("message: 名称已经被使用\n== Bookmarks\nTextBlock ApplicationTitle: BOOKMARKS\nListBox listBox1: [a]\n", Add(phone, "a"));
        }

        [Fact]
        public void EditFillsTheFormAndReplacesTheBookmarkKeepingItsName()
        {
            var phone = Session.Fresh();
            phone.Do("tap bookmarks_btn");
            Add(phone, "a");
            Add(phone, "b");
            string form = phone.Do("select listBox1 0", "tap edit_btn");
            Assert.Contains("TextBox nameTXT: a\n", form);
            Assert.Contains("TextBox urlTXT: http://a.example\n", form);
            // The edited bookmark keeps its name but moves to the end of the list, and it stays
            // selected.
            Assert.Contains("ListBox listBox1: b | [a]\n", phone.Do("type urlTXT http://new.example", "tap ok_btn"));
            Assert.Contains("TextBox urlTXT: http://new.example\n", phone.Do("tap edit_btn"));
        }

        [Fact]
        public void GoShowsTheBookmarkInTheCurrentTab()
        {
            var phone = Session.Fresh();
            // Tapping textBlock5 makes tab 5 current, so the bookmark opens in that tab and the
            // main page stores its address under page5; Uri adds the trailing slash.
            phone.Do("tap tabs_btn", "tap textBlock5", "tap bookmarks_btn");
            Add(phone, "a");
            Assert.EndsWith("WebBrowser webBrowser1: http://a.example/\napp bar: go, tabs, add, bookmarks; about\n", phone.Do("tap go_btn"));
            Assert.Equal("http://a.example/", IsolatedStorageSettings.ApplicationSettings["page5"]);
        }

        [Fact]
        public void BookmarksAreKeptAfterTheAppEndsAndStartsAgain()
        {
            var phone = Session.Fresh();
            phone.Do("tap bookmarks_btn");
            Add(phone, "a");
            // Close saves the store, and the new Session reads it back.
            phone.Do("back", "close");
            Assert.Contains("ListBox listBox1: [a]\n", new Session().Do("tap bookmarks_btn"));
        }
    }
}
