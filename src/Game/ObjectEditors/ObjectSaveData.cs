/*
 * Transform snapshot shared by all saved objects, copied from a Transform and back onto one.
 */
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
    /// <summary>
    /// オブジェクトのセーブ用データ
    /// </summary>
    [System.Serializable]
    public class ObjectSaveData
    {
        public Vector3 position;
        public Vector3 angles;
        public Vector3 scale;

        public void FromTransform(Transform transform)
        {
            // Position and rotation are world-space values, while scale is local to the parent.
            position = transform.position;
            angles = transform.eulerAngles;
            scale = transform.localScale;
        }

        public void ToTransform(Transform transform)
        {
            transform.position = position;
            transform.eulerAngles = angles;
            transform.localScale = scale;
        }

    }
}
