/*
 * Resources asset that maps a HumanType to resources: the enum value, zero-padded to four digits,
 * picks a model prefab or an icon texture, so a value of 12 selects h_0012. Create instantiates
 * that prefab under a parent and adds a Human component to it.
 */
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
    /// <summary>
    /// Human用のFactory
    /// </summary>
    public class HumanFactory : ScriptableObject
    {
        private static HumanFactory instance;

        public static  HumanFactory I
        {
            get
            {
                // If no asset named HumanFactory exists under Resources, the field stays null and
                // the load is retried on every access.
                if (instance == null)
                {
                    instance = Resources.Load<HumanFactory>("HumanFactory");
                }
                return instance;
            }
        }

        public GameObject GetPrefab(HumanType humanType)
        {
            string path = string.Format("Human/Models/h_{0:D4}", (int) humanType);
            var prefab = Resources.Load<GameObject>(path);
            return prefab;
        }

        public Human Create(HumanType humanType, Transform parent)
        {
            // Returns null outside play mode and when no prefab exists for the type, so callers
            // must check the result.
            if (!Application.isPlaying)
            {
                return null;
            }
            var prefab = GetPrefab(humanType);
            if (prefab == null) return null;
            var instance = Instantiate(prefab, parent);
            return instance.AddComponent<Human>();
        }

        public Texture GetIcon(HumanType humanType)
        {
            string path = string.Format("Human/Icons/h_{0:D4}", (int)humanType);
            var icon = Resources.Load<Texture>(path);
            return icon;
        }
    }
}
