/*
 * xUnit tests that drive the title screen through a player object, where Do sends commands such as
 * "click Close" and Look returns a text dump of the screen. Assertions check that dump against
 * daily gacha points, gacha draws, help, resuming a saved scene and the scene list dialog. They
 * also read state from AppManager.I.User, Database.I and tables reloaded from disk.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using DRADEVO.Databases;
using DRADEVO.Game.ObjectEditors;
using DRADEVO.Title;
using Xunit;

namespace DRADEVO.Tests
{
    public class TitleTests
    {
        /// <summary>
        /// Multiline makes ^ match at each line start, so this counts lines that begin, after any
        /// spaces, with the escaped name; two rows indented as "  SceneListItem" give 2.
        /// </summary>
        private static int Count(string screen, string name) => Regex.Matches(screen, "^ *" + Regex.Escape(name), RegexOptions.Multiline).Count;

        [Fact]
        public void PointsAreGrantedOnceADay()
        {
            // The first start grants points and shows the grant dialog, leaving 5 points.
            var screen = App.Start().Look();
            Assert.NotNull(AppManager.I.User);
            Assert.Contains("ガチャポイントが付与されました", screen);
            Assert.Contains("HavingGachaPointLabel \"5\"", screen);
            // A restart on the same day must neither show a dialog nor add points.
            screen = App.Restart().Look();
            Assert.DoesNotContain("AlertDialog", screen);
            Assert.Contains("HavingGachaPointLabel \"5\"", screen);
            // After App.Yesterday the count rises from 5 to 10, so another 5-point grant has run.
            Assert.Contains("HavingGachaPointLabel \"10\"", App.Yesterday().Look());
        }

        [Fact]
        public void GachaSpendsAPointAndUnlocksOneItem()
        {
            var player = App.Start();
            // Close dismisses the grant dialog before Gacha can be clicked, and Positive confirms
            // the draw.
            var screen = player.Do("click Close", "click Gacha", "click Positive") + player.Look();
            var user = AppManager.I.User;
            var db = Database.I;
            // Unlocked rows are gathered from all three tables, so exactly one unlock in total is
            // expected, whatever its kind.
            var names = db.HumanTable.Rows().Where(user.Unlocked).Select(r => r.Name)
                .Concat(db.StuffModelTable.Rows().Where(user.Unlocked).Select(r => r.Name))
                .Concat(db.HumanAnimationTable.Rows().Where(user.Unlocked).Select(r => r.Name)).ToList();
            Assert.Single(names);
            Assert.Contains($"「{names[0]}」が出ました", screen);
            // Fresh tables loaded from disk show the spend was saved and not only held in memory:
            // 5 points minus 1 is 4.
            var items = new UserItemTable();
            var users = new UserTable();
            items.Load();
            users.Load();
            Assert.Equal(4, users.Find(1).gachaPoint);
            // Across every ItemType and ids 1 to 4, only one item record may exist for user 1.
            Assert.Single(from t in Enum.GetValues<ItemType>() from id in Enumerable.Range(1, 4) where items.FindByItemId(1, t, id) != null select id);
            Assert.Contains("HavingGachaPointLabel \"4\"", player.Do("click Close") + player.Look());
        }

        [Fact]
        public void GachaSpendsNothingWhenDeclinedOrWithoutPoints()
        {
            var player = App.Start();
            var screen = player.Do("click Close", "click Gacha", "click Negative") + player.Look();
            Assert.DoesNotContain("ConfirmDialog", screen);
            Assert.Equal(5, AppManager.I.User.gachaPoint);
            // Points are set to zero directly to reach the shortage message.
            AppManager.I.User.gachaPoint = 0;
            screen = player.Do("click Gacha") + player.Look();
            Assert.Contains("ガチャポイントが足りません", screen);
            Assert.DoesNotContain("GachaScene", screen);
            Assert.Equal(0, AppManager.I.User.gachaPoint);
            // No item file means neither path wrote a draw to disk.
            Assert.False(File.Exists(Path.Combine(App.DataPath, "UserItemModel.json")));
        }

        [Fact]
        public void HelpOpensAndCloses()
        {
            var player = App.Start();
            Assert.Contains("HelpDialog", player.Do("click Close", "click Help") + player.Look());
            Assert.DoesNotContain("HelpDialog", player.Do("click Close") + player.Look());
        }

        [Fact]
        public void PlayAsksBeforeClearingScene1()
        {
            App.Start();
            // A saved scene 1 makes the restarted title offer Resume.
            App.SaveScene(1);
            var player = App.Restart();
            Assert.Contains("Resume [button]", player.Look());
            var screen = player.Do("click Play") + player.Look();
            Assert.Contains("前回の続きがあります", screen);
            screen = player.Do("click Negative") + player.Look();
            Assert.DoesNotContain("ConfirmDialog", screen);
            Assert.Contains("Play [button]", screen);
            // Positive clears scene 1, so the editor opens with no humans and the saved scene is
            // back to its default.
            screen = player.Do("click Play", "click Positive") + player.Look();
            Assert.Contains("Disposition [button]", screen);
            Assert.DoesNotContain("EditableHuman", screen);
            Assert.True(SaveData.Load().Find(1).IsDefault());
        }

        [Fact]
        public void SceneListDialogListsDeletesAndHandsBackScenes()
        {
            var player = App.Start();
            player.Do("click Close");
            App.SaveScene(1);
            App.SaveScene(2);
            SceneSaveData chosen = null;
            // Push is non-public, so it is fetched by reflection and made generic for the dialog
            // type.
            var push = typeof(Lorvitix.SceneManagement.Scene).GetMethod("Push", BindingFlags.Instance | BindingFlags.NonPublic).MakeGenericMethod(typeof(SceneListDialogScene));
            // The Init callback stores whichever scene the dialog hands back.
            push.Invoke(UnityEngine.Object.FindObjectOfType<TitleScene>(), new object[] { (Action<SceneListDialogScene>)(s => s.Init(d => chosen = d, null)), null });
            Assert.Equal(2, Count(player.Do("wait 3") + player.Look(), "SceneListItem"));
            Assert.Equal(1, Count(player.Do("click Delete") + player.Look(), "SceneListItem"));
            // Only id 2 remains, so Delete removed scene 1's row.
            Assert.Equal(new[] { 2 }, SaveData.Load().Scenes().Select(s => s.id));
            var screen = player.Do("click Edit") + player.Look();
            Assert.Equal(2, chosen?.id);
            Assert.DoesNotContain("SceneListDialog", screen);
        }
    }
}
