/*
 * Component an editable object can carry, exposing a parameterless Resize method.
 */
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
    /// <summary>
    /// 大きさに合わせてColliderを調整する
    /// </summary>
    public class EditableObjectCollider : MonoBehaviour
    {
        public void Resize()
        {
        }
    }
}
