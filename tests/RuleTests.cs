/*
 * Checks the user's point and unlock rules and that user tables persist. The first test works on a
 * bare UserModel with no app running. The other two start the app, so Database.I and AppManager.I
 * hold the tables of user 1 in a fresh data folder.
 */
using System;
using System.Globalization;
using DRADEVO.Databases;
using DRADEVO.Databases.Data;
using Xunit;

namespace DRADEVO.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// Uses the same format as the stored grant dates, so setting a last-grant date to this
        /// makes it look a day old.
        /// </summary>
        private static readonly string Yesterday = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

        [Fact]
        public void DailyAndShareGrantsFollowTheDay()
        {
            var user = new UserModel();
            Assert.True(user.CanGrantDailyGachaPoint());
            user.GrantDailyGachaPoint(5);
            Assert.False(user.CanGrantDailyGachaPoint());
            // A grant date of yesterday opens the daily grant again.
            user.lastDailyGrantDate = Yesterday;
            Assert.True(user.CanGrantDailyGachaPoint());
            for (var i = 0; i < 3; i++)
            {
                Assert.True(user.CanGrantShareGachaPoint(3));
                user.GrantShareGachaPoint(3);
            }
            Assert.False(user.CanGrantShareGachaPoint(3));
            // 14 matches 5 for the daily grant plus 3 for each of the three shares.
            Assert.Equal(14, user.gachaPoint);
            user.lastShareGrantDate = Yesterday;
            // A new day also reopens the share grants, and the share count starts over at 1.
            Assert.True(user.CanGrantShareGachaPoint(3));
            user.GrantShareGachaPoint(3);
            Assert.Equal(1, user.grantCountOfShareGachaPoint);
            // Spending more than the 17 points held fails and leaves the points as they were.
            Assert.False(user.ConsumeGachaPoint(18));
            Assert.Equal(17, user.gachaPoint);
        }

        [Fact]
        public void UnlockedFollowsTheItemTypeAndId()
        {
            App.Start();
            var db = Database.I;
            var user = AppManager.I.User;
            db.userItemTable.InsertIfNotExists(1, ItemType.Stuff, 2);
            db.userItemTable.InsertIfNotExists(1, ItemType.Animation, 3);
            // Stuff 2 and Animation 3 in the table do not unlock the second human row, but Human 2
            // does, so an unlock matches the type as well as the id.
            Assert.False(user.Unlocked(db.HumanTable.Rows()[1]));
            db.userItemTable.InsertIfNotExists(1, ItemType.Human, 2);
            Assert.True(user.Unlocked(db.HumanTable.Rows()[1]));
            Assert.True(user.Unlocked(db.StuffModelTable.Find(2)));
            Assert.False(user.Unlocked(db.StuffModelTable.Find(3)));
            Assert.True(user.Unlocked(db.HumanAnimationTable.Find(3)));
            Assert.False(user.Unlocked(db.HumanAnimationTable.Find(2)));
        }

        [Fact]
        public void UserTablesRoundTripThroughTheDataFolder()
        {
            App.Start();
            AppManager.I.User.gachaPoint = 7;
            AppManager.I.User.lastShareGrantDate = Yesterday;
            // userTable is saved explicitly, while the item insert is expected to reach the data
            // folder without a Save call.
            Database.I.userTable.Save();
            Database.I.userItemTable.InsertIfNotExists(1, ItemType.Animation, 4);
            // New tables load from the data folder, so they see only what was written there.
            var users = new UserTable();
            var items = new UserItemTable();
            users.Load();
            items.Load();
            Assert.Equal(7, users.Find(1).gachaPoint);
            Assert.Equal(Yesterday, users.Find(1).lastShareGrantDate);
            Assert.NotNull(items.FindByItemId(1, ItemType.Animation, 4));
            Assert.Null(items.FindByItemId(1, ItemType.Human, 4));
        }
    }
}
