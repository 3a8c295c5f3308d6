/*
 * One unlock record linking a user id to an item type and that type's row id.
 */
using System;

namespace DRADEVO.Databases
{
    /// <summary>
    /// ユーザーが解放したアイテム
    /// </summary>
    [Serializable]
    public class UserItemModel : Row
    {
        public int userId;
        public ItemType itemType;
        public int itemId;
    }
}
