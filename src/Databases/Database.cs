/*
 * Loads and owns every table the app uses. Master tables are read once at init from JSON text
 * assets under Resources, and the user and user item tables load themselves. The object persists
 * across scene loads, so any scene reaches the same tables through Database.I. A missing or empty
 * asset, or a parse result without a rows list, gives an empty table rather than a null one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DRADEVO.Databases
{
    /// <summary>
    /// マスタ(Resources/Databases)とユーザーデータ(persistentDataPath)のテーブルを持つ
    /// </summary>
    public class Database : Singleton<Database>
    {
        private const string MASTER_PATH = "Databases/";

        /// <summary>
        /// JsonUtility cannot read a top-level array, so master JSON must be an object whose rows
        /// field holds the array, as in {"rows":[...]}.
        /// </summary>
        [Serializable]
        private class RowList<T> where T : Row
        {
            public List<T> rows = new List<T>();
        }

        private HumanTable m_HumanTable;
        private StuffModelTable m_StuffModelTable;
        private HumanAnimationTable m_HumanAnimationTable;

        private UserTable m_UserTable;
        private UserItemTable m_UserItemTable;

        public HumanTable HumanTable => m_HumanTable;
        public StuffModelTable StuffModelTable => m_StuffModelTable;
        public HumanAnimationTable HumanAnimationTable => m_HumanAnimationTable;

        public UserTable userTable => m_UserTable;
        public UserItemTable userItemTable => m_UserItemTable;

        protected override void Init()
        {
            base.Init();
            DontDestroyOnLoad(gameObject);

            // マスタ
            m_HumanTable = new HumanTable(LoadRows<HumanRow>("Human"));
            m_StuffModelTable = new StuffModelTable(LoadRows<StuffModelRow>("StuffModel"));
            m_HumanAnimationTable = new HumanAnimationTable(LoadRows<HumanAnimationRow>("HumanAnimation"));

            // ユーザーデータ
            m_UserTable = new UserTable();
            m_UserTable.Load();
            m_UserItemTable = new UserItemTable();
            m_UserItemTable.Load();
        }

        private static List<T> LoadRows<T>(string name) where T : Row
        {
            var asset = Resources.Load<TextAsset>(MASTER_PATH + name);
            if (asset == null || string.IsNullOrEmpty(asset.text))
            {
                // Logs the error and carries on with an empty list, so the app still starts
                // without that master asset.
                Debug.LogErrorFormat("[Database] Master data does not exist. name is {0}.", name);
                return new List<T>();
            }
            var list = JsonUtility.FromJson<RowList<T>>(asset.text);
            return list != null && list.rows != null ? list.rows : new List<T>();
        }
    }
}
