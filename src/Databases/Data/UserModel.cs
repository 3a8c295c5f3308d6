/*
 * Holds the saved state of one user: gacha points plus the dates and counts that limit how often
 * points are granted. Daily and share limits compare a stored yyyy-MM-dd string with today's local
 * date, so they reset when that string changes rather than after 24 hours. The Grant methods do
 * not check the Can methods, so callers must check first. Unlock queries go to the database's user
 * item table by this user's id, item type and item id. Nothing here saves; the caller saves the
 * user table.
 */
using System;
using System.Globalization;

namespace DRADEVO.Databases.Data
{
    [Serializable]
    public class UserModel : Row
    {
        private const string DATE_FORMAT = "yyyy-MM-dd";

        public int id;
        public int gachaPoint;

        /// <summary>
        /// 最後に毎日のガチャポイントを付与した日 (yyyy-MM-dd、未付与なら空)
        /// </summary>
        public string lastDailyGrantDate = "";

        /// <summary>
        /// 最後にシェアでガチャポイントを付与した日 (yyyy-MM-dd)
        /// </summary>
        public string lastShareGrantDate = "";

        /// <summary>
        /// lastShareGrantDateの日にシェアで付与した回数
        /// </summary>
        public int grantCountOfShareGachaPoint;

        //=================================================
        // 毎日のガチャポイント
        public bool CanGrantDailyGachaPoint()
        {
            // True on first launch as well, because the initial empty string never equals a
            // formatted date.
            return lastDailyGrantDate != Today();
        }

        public void GrantDailyGachaPoint(int point)
        {
            gachaPoint += point;
            lastDailyGrantDate = Today();
        }

        //=================================================
        // シェアでのガチャポイント (1日maxCount回まで)
        public bool CanGrantShareGachaPoint(int maxCount)
        {
            return GetShareCount() < maxCount;
        }

        public void GrantShareGachaPoint(int point)
        {
            // Example: a count of 2 recorded yesterday reads as 0 today, so this stores 1 along
            // with today's date.
            grantCountOfShareGachaPoint = GetShareCount() + 1;
            lastShareGrantDate = Today();
            gachaPoint += point;
        }

        private int GetShareCount()
        {
            return lastShareGrantDate == Today() ? grantCountOfShareGachaPoint : 0;
        }

        //=================================================
        // ガチャ
        public bool ConsumeGachaPoint(int point)
        {
            // Leaves the balance untouched when it is short; for example, 0 points with a cost of
            // 1 returns false.
            if (gachaPoint < point)
            {
                return false;
            }
            gachaPoint -= point;
            return true;
        }

        //=================================================
        // 解放状況
        public bool Unlocked(HumanRow row)
        {
            return Unlocked(ItemType.Human, row.Id);
        }

        public bool Unlocked(StuffModelRow row)
        {
            return Unlocked(ItemType.Stuff, row.Id);
        }

        public bool Unlocked(HumanAnimationRow row)
        {
            return Unlocked(ItemType.Animation, row.Id);
        }

        private bool Unlocked(ItemType itemType, int itemId)
        {
            // An item counts as unlocked when a matching user item row exists.
            return Database.I.userItemTable.FindByItemId(id, itemType, itemId) != null;
        }

        private static string Today()
        {
            // Invariant culture keeps the stored string in the same digits and calendar whatever
            // the device locale.
            return DateTime.Today.ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
        }
    }
}
