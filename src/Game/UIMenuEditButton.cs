/*
 * Shows the selected icon while the object editor's edit mode equals this button's configured
 * mode. It follows ObjectEditorEvents.onChangeEditMode while enabled.
 */
using UnityEngine;
using DRADEVO.Game.ObjectEditors;

namespace DRADEVO.Game
{
    public class UIMenuEditButton : MonoBehaviour
    {
        //=================================================
        // Field
        [SerializeField]
        EditMode m_EditMode;

        [SerializeField]
        GameObject m_SelectedIcon;

        //=================================================
        // MonoBehaviour
        private void Awake()
        {
            // Starting from None hides the icon unless this button's own mode is None.
            OnChangeEditMode(EditMode.None);
        }

        void OnEnable()
        {
            ObjectEditorEvents.I.onChangeEditMode += OnChangeEditMode;
        }

        void OnDisable()
        {
            ObjectEditorEvents.I.onChangeEditMode -= OnChangeEditMode;
        }

        //=================================================
        // Event handler

        private void OnChangeEditMode(EditMode editMode)
        {
            m_SelectedIcon.SetActive(editMode == m_EditMode);
        }
    }
}
