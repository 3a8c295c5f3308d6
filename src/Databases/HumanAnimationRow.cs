/*
 * Describes one pose in the master data and loads its assets from Resources by id padded to four
 * digits, so id 7 maps to Animations/Icons/a_0007 and Animations/Clips/a_0007.
 */
using System;
using UnityEngine;

namespace DRADEVO.Databases
{
    /// <summary>
    /// ポーズ (Noはカテゴリ内の並び順)
    /// </summary>
    [Serializable]
    public class HumanAnimationRow : Row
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
            // Returns null when nothing of that type is found at the path, as Resources.Load does.
            return Resources.Load<Texture>(string.Format("Animations/Icons/a_{0:D4}", id));
        }

        /// <summary>
        /// クリップが無ければnull (id 0の空のRowなど)
        /// </summary>
        public AnimationClip LoadClip()
        {
            if (id <= 0)
            {
                return null;
            }
            return Resources.Load<AnimationClip>(string.Format("Animations/Clips/a_{0:D4}", id));
        }
    }
}
