/*
 * Describes one prop in the master data and loads its icon and model prefab from Resources by id
 * padded to four digits, so id 12 uses Stuffs/Icons/s_0012 and Stuffs/Models/s_0012.
 */
using System;
using UnityEngine;

namespace DRADEVO.Databases
{
    /// <summary>
    /// 小物 (Noはカテゴリ内の並び順)
    /// </summary>
    [Serializable]
    public class StuffModelRow : Row
    {
        [SerializeField] private int id;
        [SerializeField] private string name;
        [SerializeField] private int no;
        [SerializeField] private int category;

        public int Id => id;
        public string Name => name;
        public int No => no;
        public int Category => category;

        public Texture LoadIcon()
        {
            return Resources.Load<Texture>(string.Format("Stuffs/Icons/s_{0:D4}", id));
        }

        public GameObject Instantiate(Transform parent)
        {
            var prefab = Resources.Load<GameObject>(string.Format("Stuffs/Models/s_{0:D4}", id));
            // Logs the error and returns null instead of throwing, so callers must check the
            // result.
            if (prefab == null)
            {
                Debug.LogErrorFormat("[StuffModelRow] Model does not exist. id is {0}.", id);
                return null;
            }
            // The copy becomes a child of parent; a null parent leaves it at the scene root.
            return UnityEngine.Object.Instantiate(prefab, parent);
        }
    }
}
