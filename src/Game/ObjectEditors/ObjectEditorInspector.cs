/*
 * Shows the UI inspector for the selected editable object and hides it on unselection, by
 * subscribing to the shared editor events in Start.
 */
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
    /// <summary>
    /// 編集画面にInspectorを提供する
    /// </summary>
    public class ObjectEditorInspector : MonoBehaviour
    {
        private void Start()
        {
            ObjectEditorEvents.I.onSelect += OnSelectEditableObject;
            ObjectEditorEvents.I.onUnselect += OnUnselectEditableObject;
            // Starts closed, since nothing is selected yet.
            UIGame.I.inspector.Close();
        }

        private void OnDestroy()
        {
            ObjectEditorEvents.I.onSelect -= OnSelectEditableObject;
            ObjectEditorEvents.I.onUnselect -= OnUnselectEditableObject;
        }
        
        private void OnSelectEditableObject(EditableObject editableObject)
        {
            UIGame.I.inspector.Open(editableObject);
        }

        private void OnUnselectEditableObject()
        {
            UIGame.I.inspector.Close();
        }
    }
}
