/*
 * Holds every saved scene in one list serialized to JSON under a single PlayerPrefs key. LoadIfNot
 * caches one shared instance and scenes are looked up by id. Changes to the list reach storage
 * only when Persist runs through a Save overload.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
    /// <summary>
    /// 編集中データのセーブ
    /// </summary>
    [System.Serializable]
    public class SaveData
    {
        private static SaveData instance;

        private const string REGION = "ObjectEditorSaveData";
        private const int VERSION = 1;

        [SerializeField] private List<SceneSaveData> m_SceneList = new List<SceneSaveData>();

        private static string SaveKey
        {
            // With the constants above this yields 1:ObjectEditorSaveData, so changing VERSION
            // reads and writes under a different key.
            get { return $"{VERSION}:{REGION}"; }
        }

        public static SaveData LoadIfNot()
        {
            if (instance == null)
            {
                instance = Load();
            }
            return instance;
        }
        
        /// <summary>
        /// Returns a new object on every call without touching the cached instance; a missing or
        /// empty stored string gives an empty list.
        /// </summary>
        public static SaveData Load()
        {
            var json=PlayerPrefs.GetString(SaveKey);
            if (string.IsNullOrEmpty(json))
            {
                return new SaveData();
            }
            var saveData=JsonUtility.FromJson<SaveData>(json);
            return saveData;
        }

        public int NewId()
        {
            // One more than the largest id in use: ids 3 and 7 give 8, and an empty list gives 1.
            int id = 0;
            foreach (var scene in m_SceneList)
            {
                id = Mathf.Max(id, scene.id);
            }
            return id+1;
        }

        public List<SceneSaveData> Scenes()
        {
            return m_SceneList;
        }

        public SceneSaveData Find(int id)
        {
            return m_SceneList.Find(s => s.id == id);
        }

        /// <summary>
        /// Removes the scene only in memory; calling Save() afterwards writes the change.
        /// </summary>
        public SaveData Delete(int id)
        {
            var scene = Find(id);
            if (scene!=null)
            {
                m_SceneList.Remove(scene);
            }
            return this;
        }

        public void Save(SceneSaveData scene)
        {
            Save(scene.id, scene);
        }
        
        /// <summary>
        /// The lookup uses the id argument, not scene.id. A match is replaced at the same list
        /// position; otherwise the scene is appended, and then the whole list is written.
        /// </summary>
        public void Save(int id, SceneSaveData scene)
        {
            int index = m_SceneList.FindIndex(e => e.id == id);
            if (index == -1)
            {
                m_SceneList.Add(scene);
            }
            else
            {
                m_SceneList[index]= scene;
            }
            Persist();
        }
        
        public void Save()
        {
            Persist();
        }

        private void Persist()
        {
            var json=JsonUtility.ToJson(this);
            PlayerPrefs.SetString(SaveKey,json);
            PlayerPrefs.Save();
        }
    }
}
