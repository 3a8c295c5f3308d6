/*
 * Saved transform of the scene light; Clear resets it to three units above the origin, unrotated,
 * at unit scale.
 */
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
    /// <summary>
    /// ライティングのセーブ用データ
    /// </summary>
    [System.Serializable]
    public class LightingSaveData :ObjectSaveData
    {
        public void Clear()
        {
            position = Vector3.up * 3;
            angles = Vector3.zero;
            scale = Vector3.one;
        }
    }
}
