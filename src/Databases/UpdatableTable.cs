/*
 * Keyed record store persisted as JSON: subclasses define the key, Find and FindAll compare keys
 * with Equals, Insert appends, and Load and Save move the whole object between memory and a file
 * named after the record type.
 */
using System.Collections.Generic;
using System.IO;
using DRADEVO.Databases.Data;
using UnityEngine;

namespace DRADEVO.Databases
{
    public abstract class UpdatableTable<T, TKEY> : Table where T : Row
    {
        protected abstract TKEY GetKey(T record);

        [SerializeField]
        protected List<T> m_Records = new List<T>();

        protected UpdatableTable()
        {
        }

        /// <summary>
        /// Returns the first record whose key equals the given one.
        /// </summary>
        public T Find(TKEY key)
        {
            return m_Records.Find(record => GetKey(record).Equals(key));
        }

        public List<T> FindAll(TKEY key)
        {
            return m_Records.FindAll(record => GetKey(record).Equals(key));
        }

        public void Insert(T record)
        {
            m_Records.Add(record);
        }

        /// <summary>
        /// For UserModel this gives persistentDataPath/UserModel.json.
        /// </summary>
        protected string GetJsonPath()
        {
            string path = Path.Combine(Application.persistentDataPath, typeof(T).Name);
            path = Path.ChangeExtension(path, ".json");

            return path;
        }

        /// <summary>
        /// A missing file leaves the records untouched; otherwise FromJsonOverwrite replaces the
        /// serialized fields, m_Records included.
        /// </summary>
        public void Load()
        {
            var path = GetJsonPath();

            if (File.Exists(path))
            {
                string json = File.ReadAllText(GetJsonPath());
                JsonUtility.FromJsonOverwrite(json, this);
            }
        }

        public void Save()
        {
            var path = GetJsonPath();
            string json = JsonUtility.ToJson(this);
            File.WriteAllText(path, json);
        }
    }
}
