/*
 * Walks the About page through a session: the store search leaves the app, the next tap brings it
 * back, and the help page returns to the main page.
 */
using Xunit;

namespace Tests
{
    public class AboutTests
    {
        [Fact]
        public void SeeMyFreeAppsSearchesTheStoreAndTheAppComesBack()
        {
            var phone = Session.Fresh();
            Assert.Contains("Version 1.8", phone.Do("tap about_menu"));
            // Leaving for the store search ends the analytics session, so the next tap first
            // reactivates the app and prints a new session start.
            Assert.Equal("analytics: event See my free apps\nstore search: GarritoDev\nanalytics: session stop\n", phone.Do("tap button1"));
            Assert.StartsWith("analytics: session start\n== help\n", phone.Do("tap buttonhelp"));
        }

        [Fact]
        public void HelpOpensFromAboutAndDoneReturnsToTheMainPage()
        {
            var phone = Session.Fresh();
            phone.Do("tap about_menu");
            Assert.StartsWith("== help\n", phone.Do("tap buttonhelp"));
            Assert.StartsWith("== MainPage\n", phone.Do("tap buttonDone"));
        }
    }
}
