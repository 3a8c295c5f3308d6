/*
 * Saved character with its type and animation id; CreateStruct leaves out the transform, which the
 * factory applies afterwards.
 */
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
    /// <summary>
    /// 人セーブ用データ
    /// </summary>
    [System.Serializable]
    public class HumanSaveData : ObjectSaveData
    {
        public HumanType type;
        public int animationId;

        public HumanStruct CreateStruct()
        {
            return new HumanStruct(type, animationId);
        }

    }
}
