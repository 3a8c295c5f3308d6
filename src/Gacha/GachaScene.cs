/*
 * Runs one draw as soon as the scene is created. It gathers every row that the character, prop and
 * pose tables return from Rows() into one pool, spends one point, and picks an item uniformly at
 * random. The item is unlocked if it was not already owned and the user table is saved. The result
 * is shown in an alert, and closing the alert loads the title scene with the loading transition.
 */
using System.Collections;
using System.Collections.Generic;
using DRADEVO.Databases;
using UnityEngine;

namespace DRADEVO.Gacha
{
    /// <summary>
    /// ガチャを1回引いて結果を出し、タイトルに戻る (Unityのシーンは読まない)
    /// </summary>
    public class GachaScene : RootScene
    {
        private const int REQUIRED_GACHA_POINT = 1;

        private class Item
        {
            public ItemType type;
            public int id;
            public string name;
        }

        protected override IEnumerator OnCreate()
        {
            yield return base.OnCreate();

            string message;
            var user = AppManager.I.User;
            var items = CollectItems();
            // Short-circuit order matters: points are consumed only when a user exists and the
            // pool is not empty, so a failed check never spends a point. All three failures show
            // the same message.
            if (user == null || items.Count == 0 || !user.ConsumeGachaPoint(REQUIRED_GACHA_POINT))
            {
                message = "ガチャポイントが足りません";
            }
            else
            {
                // Random.Range with int arguments excludes the upper bound, so the index stays
                // within 0..Count-1.
                var item = items[Random.Range(0, items.Count)];
                var userItemTable = Database.I.userItemTable;
                // Checked before the insert, because after it the row always exists.
                var isNew = userItemTable.FindByItemId(user.id, item.type, item.id) == null;
                // 持っているものが出たら何も増えない
                userItemTable.InsertIfNotExists(user.id, item.type, item.id);
                // Saves the user table so the point spent above persists.
                Database.I.userTable.Save();

                message = string.Format("「{0}」が出ました\n\n{1}", item.name, isNew ? "新しく使えるようになりました" : "すでに持っています");
            }

            Push<AlertDialogScene>(scene =>
            {
                scene.Init(message, GoToTitle);
            });
        }

        /// <summary>
        /// Builds a new pool on each call; the same id can appear once per type, since each type
        /// has its own id space.
        /// </summary>
        private List<Item> CollectItems()
        {
            var items = new List<Item>();
            foreach (var row in Database.I.HumanTable.Rows())
            {
                items.Add(new Item { type = ItemType.Human, id = row.Id, name = row.Name });
            }
            foreach (var row in Database.I.StuffModelTable.Rows())
            {
                items.Add(new Item { type = ItemType.Stuff, id = row.Id, name = row.Name });
            }
            foreach (var row in Database.I.HumanAnimationTable.Rows())
            {
                items.Add(new Item { type = ItemType.Animation, id = row.Id, name = row.Name });
            }
            return items;
        }

        private void GoToTitle()
        {
            Change<Title.TitleScene>(transition: UIManager.I.Loading);
        }
    }
}
