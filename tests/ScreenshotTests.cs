/*
 * Checks the Camera button: the picture written to the gallery and to image.png, the share prompt,
 * and the daily limit on points for sharing. Each share adds a line to shares.txt in the data
 * folder, and the tests read these lines back to count shares.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace DRADEVO.Tests
{
    public class ScreenshotTests
    {
        /// <summary>
        /// The leading bytes that both written files must start with.
        /// </summary>
        private static readonly byte[] Png = { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 };
        private static string Shares => Path.Combine(App.DataPath, "shares.txt");

        private static Player.Player Editor()
        {
            var player = App.Start();
            player.Do("click Close", "click Play");
            return player;
        }

        [Fact]
        public void CameraSavesThePictureAndOffersToShare()
        {
            var player = Editor();
            var screen = player.Do("click Camera") + player.Look();
            // The search is recursive, and Single requires exactly one picture.
            var gallery = Directory.GetFiles(Path.Combine(App.DataPath, "Gallery"), "*.png", SearchOption.AllDirectories);
            Assert.Equal(Png, File.ReadAllBytes(Assert.Single(gallery)).Take(8));
            Assert.Equal(Png, File.ReadAllBytes(Path.Combine(App.DataPath, "image.png")).Take(8));
            Assert.Contains("SNSにシェアをすると", screen);
            Assert.Contains("Disposition [button]", player.Do("click Negative") + player.Look());
            // Declining the prompt shares nothing, so shares.txt is never created.
            Assert.False(File.Exists(Shares));
        }

        [Fact]
        public void SharingGrantsPointsThreeTimesADay()
        {
            var player = Editor();
            var screen = player.Do("click Camera", "click Positive") + player.Look();
            Assert.Single(File.ReadAllLines(Shares));
            Assert.Contains("今日はあと2回", screen);
            // Points go from 5 to 8 after one share and to 14 after three, so each share is worth
            // 3.
            Assert.Equal(8, AppManager.I.User.gachaPoint);
            player.Do("click Close", "click Camera", "click Positive", "click Close", "click Camera", "click Positive", "click Close");
            Assert.Equal(14, AppManager.I.User.gachaPoint);
            // After three shares, the prompt text checked before is gone. Positive still shares: a
            // fourth line is written, no alert appears and the points stay at 14.
            screen = player.Do("click Camera") + player.Look();
            Assert.DoesNotContain("SNSにシェアをすると", screen);
            screen = player.Do("click Positive") + player.Look();
            Assert.Equal(4, File.ReadAllLines(Shares).Length);
            Assert.DoesNotContain("AlertDialog", screen);
            Assert.Equal(14, AppManager.I.User.gachaPoint);
            // After the return is confirmed, the title's label shows the same 14.
            Assert.Contains("HavingGachaPointLabel \"14\"", player.Do("click Title", "click Positive") + player.Look());
        }
    }
}
