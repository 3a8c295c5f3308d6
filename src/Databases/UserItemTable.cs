/*
 * Tracks which items each user holds; lookups and deletes match user id, item type and item id
 * directly, and InsertIfNotExists adds and saves a record only when none matches.
 */
using System;

namespace DRADEVO.Databases
{
    [Serializable]
    public class UserItemTable : UpdatableTable<UserItemModel, string>
    {
        /// <summary>
        /// Joins the three fields with colons, e.g. user 3 and item 12 give "3:&lt;type&gt;:12".
        /// </summary>
        protected override string GetKey(UserItemModel record)
        {
            return $"{record.userId}:{record.itemType}:{record.itemId}";
        }

        public UserItemModel FindByItemId(int userId, ItemType itemType, int itemId)
        {
            return m_Records.Find(record => record.userId == userId && record.itemType == itemType && record.itemId == itemId);
        }

        /// <summary>
        /// An existing record is returned unchanged; a new one is inserted into
        /// Database.I.userItemTable and saved to disk at once.
        /// </summary>
        public UserItemModel InsertIfNotExists(int userId, ItemType itemType, int itemId)
        {
            var userItem = FindByItemId(userId, itemType, itemId);
            if (userItem == null)
            {
                userItem = new UserItemModel();
                userItem.userId = userId;
                userItem.itemType = itemType;
                userItem.itemId = itemId;
                
                Database.I.userItemTable.Insert(userItem);
                Database.I.userItemTable.Save();
            }

            return userItem;
        }

        /// <summary>
        /// Deletes only in memory, so Save must follow to persist; the overloads widen from one
        /// item to a whole item type to every item of a user.
        /// </summary>
        public void Delete(int userId, ItemType itemType, int itemId)
        {
            m_Records.RemoveAll(record => record.userId == userId && record.itemType == itemType && record.itemId == itemId);
        }

        public void Delete(int userId, ItemType itemType)
        {
            m_Records.RemoveAll(record => record.userId == userId && record.itemType == itemType);
        }

        public void Delete(int userId)
        {
            m_Records.RemoveAll(record => record.userId == userId);
        }
    }
}
