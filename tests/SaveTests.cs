/*
 * Checks what survives a restart: the editor state brought back by Resume, and the confirm dialog
 * that guards leaving the editor for the title. App.Restart keeps the save data folder but drops
 * the process-wide caches, so only what was written to disk comes back.
 */
using System.Linq;
using DRADEVO.Databases;
using Xunit;

namespace DRADEVO.Tests
{
    public class SaveTests
    {
        /// <summary>
        /// First throws when no line starts with the prefix, which fails the test.
        /// </summary>
        private static string Line(string screen, string start) => screen.Split('\n').First(l => l.StartsWith(start));

        [Fact]
        public void ResumeBringsBackTheSavedScene()
        {
            var player = App.Start();
            player.Do("click Close", "click Play");
            Database.I.userItemTable.InsertIfNotExists(1, ItemType.Human, 2);
            // Item 5 places h_0002, which was unlocked just before. The turn, the light and the
            // orbit each change a line that is compared after the restart.
            player.Do("click Disposition", "click UISelectorItem(Clone) 5", "click RotateYPlus", "click Close", "click Left", "type TelopField hello", "swipe 1 400 0");
            var before = player.Look();
            Assert.Contains("h_0002(Clone) pos (0.0, 0.0, 0.0) rot (0.0, 10.0, 0.0)", before);
            Assert.Contains("Lighting pos (0.0, 0.0, 0.0) rot (0.0, 330.0, 0.0)", before);
            // The camera must not be at this position, so the check after the restart cannot pass
            // merely because the camera starts there again.
            Assert.DoesNotContain("Camera pos (0.0, 2.5, -4.3)", before);
            player = App.Restart();
            var after = player.Do("click Resume") + player.Look();
            // The two leading spaces match the character's nested line in Look's output.
            foreach (var start in new[] { "  h_0002(Clone)", "Camera pos", "Lighting pos" })
            {
                Assert.Equal(Line(before, start), Line(after, start));
            }
            Assert.Contains("TelopField [field \"hello\"]", after);
        }

        [Fact]
        public void TitleButtonAndEscapeAskBeforeLeavingTheEditor()
        {
            App.Start();
            App.SaveScene(1);
            var player = App.Restart();
            Assert.Contains("EditableHuman", player.Do("click Resume") + player.Look());
            // Title shows the confirm question, and Negative then closes it and stays in the
            // editor.
            Assert.Contains("タイトルに戻りますか？", player.Do("click Title") + player.Look());
            var screen = player.Do("click Negative") + player.Look();
            Assert.DoesNotContain("ConfirmDialog", screen);
            Assert.Contains("Disposition [button]", screen);
            // Escape asks the same question. Positive then leaves for the title, where the saved
            // character is no longer shown.
            Assert.Contains("タイトルに戻りますか？", player.Do("key Escape") + player.Look());
            screen = player.Do("click Positive") + player.Look();
            Assert.Contains("Play [button]", screen);
            Assert.DoesNotContain("EditableHuman", screen);
        }
    }
}
