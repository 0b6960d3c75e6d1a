using System.IO.IsolatedStorage;
using Xunit;

namespace Tests
{
    public class MainPageTests
    {
        static IsolatedStorageSettings Settings => IsolatedStorageSettings.ApplicationSettings;

        [Fact]
        public void StartOpensTheMainPageOnTabOneAndStartsTheAnalyticsSession()
        {
            var phone = Session.Fresh();
            Assert.StartsWith("analytics: session start\n== MainPage\n", phone.Started);
            // An empty store gets tab 1 when the main page is first built.
            Assert.Equal(1, Settings["tab"]);
        }

        [Fact]
        public void GoShowsTheTypedAddressAndTheTabRemembersIt()
        {
            var phone = Session.Fresh();
            Assert.Contains("WebBrowser webBrowser1: http://www.example.com/\n", phone.Do("type urlTXT http://www.example.com", "tap go_btn"));
            Assert.Equal("http://www.example.com/", Settings["page1"]);
        }

        [Fact]
        public void TabListShowsEachTabAndATappedRowReturnsShowingThatTab()
        {
            var phone = Session.Fresh();
            // Tab 1 keeps one.example; tapping textBlock10 makes tab 10 current before its address
            // is typed.
            phone.Do("type urlTXT http://one.example", "tap go_btn", "tap tabs_btn", "tap textBlock10");
            string list = phone.Do("type urlTXT http://ten.example", "tap go_btn", "tap tabs_btn");
            Assert.Contains("TextBlock textBlock1: 1. http://one.example/\n", list);
            Assert.Contains("TextBlock textBlock10: 10. http://ten.example/\n", list);
            Assert.Contains("WebBrowser webBrowser1: http://one.example/\n", phone.Do("tap textBlock1"));
            phone.Do("type urlTXT http://two.example", "tap go_btn");
            // Only the current tab's key changes; tab 10 keeps its address.
            Assert.Equal("http://two.example/", Settings["page1"]);
            Assert.Equal("http://ten.example/", Settings["page10"]);
        }

        [Fact]
        public void AddOpensTheBookmarksAddFormWithTheAddressShownOnce()
        {
            var phone = Session.Fresh();
            phone.Do("type urlTXT http://www.example.com", "tap go_btn");
            string form = phone.Do("tap add_btn");
            Assert.Contains("TextBox nameTXT: \n", form);
            Assert.Contains("TextBox urlTXT: http://www.example.com/\n", form);
            // The form opens only for the add button, so a later visit to Bookmarks shows just the
            // list.
            Assert.DoesNotContain("nameTXT", phone.Do("back", "tap bookmarks_btn"));
        }

        [Fact]
        public void BackEndsTheAppKeepingTheStoreAndOtherExceptionsAreCaught()
        {
            var phone = Session.Fresh();
            phone.Do("type urlTXT http://www.example.com", "tap go_btn");
            // Without a scheme, new Uri throws; the app stays up, the box keeps the typed text and
            // the browser keeps its last address.
            Assert.StartsWith("== MainPage\nTextBox urlTXT: www.example.com\n", phone.Do("type urlTXT www.example.com", "tap go_btn"));
            // Back ends the app through the exception alone, so Closing is not raised and no
            // session stop is printed; End still saves the store.
            Assert.Equal("-- the app has ended\n", phone.Do("back"));
            Assert.Contains("WebBrowser webBrowser1: http://www.example.com/\n", new Session().Started);
        }

        [Fact]
        public void CloseRaisesClosing()
        {
            Assert.Equal("analytics: session stop\n-- the app has ended\n", Session.Fresh().Do("close"));
        }
    }
}
