/*
 * Hides this navigation UI while ObjectEditorEvents reports an object as selected and shows it
 * again on unselection.
 */
using DRADEVO.Game.ObjectEditors;
using UnityEngine;

namespace DRADEVO.Game
{
    public class UINavi : MonoBehaviour
    {
        private void Start()
        {
            ObjectEditorEvents.I.onSelect += OnSelectedObject;
            ObjectEditorEvents.I.onUnselect += OnUnselectedObject;
        }

        /// <summary>
        /// The handlers keep running while the object is inactive, which is how the unselect event
        /// can reactivate it, so they are detached only on destroy.
        /// </summary>
        private void OnDestroy()
        {
            ObjectEditorEvents.I.onSelect -= OnSelectedObject;
            ObjectEditorEvents.I.onUnselect -= OnUnselectedObject;
        }

        private void OnSelectedObject(EditableObject editableObject)
        {
            gameObject.SetActive(false);
        }

        private void OnUnselectedObject()
        {
            gameObject.SetActive(true);
        }
    }
}
