using Xunit;

namespace Tests
{
    public class AboutTests
    {
        [Fact]
        public void SeeMyFreeAppsSearchesTheStoreAndTheAppComesBack()
        {
            var phone = Session.Fresh("/About.xaml");
            Assert.Contains("Version 1.8", phone.Started);
            Assert.Equal("analytics: event See my free apps\nstore search: GarritoDev\nanalytics: session stop\n", phone.Do("tap button1"));
            Assert.StartsWith("analytics: session start\n== help\n", phone.Do("tap buttonhelp"));
        }

        [Fact]
        public void HelpOpensTheHelpPage()
        {
            var phone = Session.Fresh("/About.xaml");
            Assert.Contains("== help\n", phone.Do("tap buttonhelp"));
        }
    }
}
