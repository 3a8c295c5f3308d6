using Xunit;

namespace DRADEVO.Tests
{
    public class StartTests
    {
        [Fact]
        public void BootShowsTheTitleBehindTheLoadingPanel()
        {
            var player = App.Start();
            var screen = player.Look();
            Assert.Contains("Play [button]", screen);
            Assert.Contains("Resume [button off]", screen);
            Assert.DoesNotContain("Loading", screen);
        }
    }
}
