/*
 * Drives the undo and redo buttons. The panel is shown when an object is selected and hidden on
 * unselection. Clicks go to the CommandManager given to Construct, and each button's interactable
 * state is refreshed whenever that manager raises onChanged.
 */
using DRADEVO.Game.ObjectEditors;
using UnityEngine;
using UnityEngine.UI;

namespace DRADEVO.Game
{
    public class UIOperation : MonoBehaviour
    {
        private CommandManager m_CommandManager;

        [SerializeField]
        private Button m_UndoButton;

        [SerializeField]
        private Button m_RedoButton;

        private void Start()
        {
            ObjectEditorEvents.I.onSelect += OnSelectedObject;
            ObjectEditorEvents.I.onUnselect += OnUnselectedObject;
        }

        private void OnDestroy()
        {
            ObjectEditorEvents.I.onSelect -= OnSelectedObject;
            ObjectEditorEvents.I.onUnselect -= OnUnselectedObject;
            // Construct may never have been called, so the manager subscription is removed only
            // when a manager was stored.
            if (m_CommandManager != null) m_CommandManager.onChanged -= Draw;
        }
        private void OnSelectedObject(EditableObject editableObject)
        {
            gameObject.SetActive(true);
        }

        private void OnUnselectedObject()
        {
            gameObject.SetActive(false);
        }

        public void OnClickUndoButton()
        {
            m_CommandManager.Undo();
        }

        public void OnClickRedoButton()
        {
            m_CommandManager.Redo();
        }

        /// <summary>
        /// Must run before the button handlers, which call m_CommandManager without a null check.
        /// </summary>
        public void Construct(CommandManager commandManager)
        {
            m_CommandManager = commandManager;
            commandManager.onChanged += Draw;
            // Draws once right away so the buttons match the manager's state before any change
            // event arrives.
            Draw();
        }

        private void Draw()
        {
            m_UndoButton.interactable = m_CommandManager.CanUndo();
            m_RedoButton.interactable = m_CommandManager.CanRedo();
        }
    }
}
