/*
 * Edit menu shown while an object is selected. Its buttons set the translate, rotate or scale edit
 * mode, delete or unselect the current object through commands, or raise onClickedAnimationButton.
 * On each selection it picks the human clip or the other clip, and when the menu is deactivated it
 * resets the edit mode to None.
 */
using UnityEngine;
using UnityEngine.UI;
using DRADEVO.Game.ObjectEditors;

namespace DRADEVO.Game
{
    /// <summary>
    /// NOTE: 配置物編集時のメニュー
    /// </summary>
    [RequireComponent(typeof(ToggleAnimationPlayer))]
    public class UIMenuEditContainer : MonoBehaviour, IHasToggleAnimationPlayer {

        //=================================================
        // Field
        ToggleAnimationPlayer m_ToggleAnimationPlayer;

        [SerializeField]
        AnimationClip m_HumanAnimationClip;

        [SerializeField]
        AnimationClip m_OtherAnimationClip;

        //=================================================
        // Property
        public ToggleAnimationPlayer ToggleAnimationPlayer
        {
            get
            {
                // Fetched lazily because UIMenu can read this property from its own Start, which
                // may run before this component's Start.
                return m_ToggleAnimationPlayer != null ? m_ToggleAnimationPlayer : m_ToggleAnimationPlayer = GetComponent<ToggleAnimationPlayer>();
            }
        }

        //=================================================
        // Event
        public event System.Action onClickedAnimationButton;

        //=================================================
        // MonoBehaviour
        void Start()
        {
            // Resetting to None on deactivation covers every route out of the edit menu.
            m_ToggleAnimationPlayer = GetComponent<ToggleAnimationPlayer>();

            // この画面が非表示になったら反映
            m_ToggleAnimationPlayer.onDeactivated += () =>
            {
                ObjectEditor.I.ChangeEditMode(EditMode.None);
            };
        }

        void OnEnable()
        {
            ObjectEditorEvents.I.onSelect += OnSelectEditableObject;
        }

        void OnDisable()
        {
            ObjectEditorEvents.I.onSelect -= OnSelectEditableObject;
        }

        //=================================================
        // Action

        private void OnSelectEditableObject(EditableObject editableObject)
        {
            // Only EditableHuman selections use the human clip; all other objects use the other
            // clip.
            if (editableObject is EditableHuman)
            {
                m_ToggleAnimationPlayer.SetClip(m_HumanAnimationClip);
            }
            else
            {
                m_ToggleAnimationPlayer.SetClip(m_OtherAnimationClip);
            }
        }

        //=================================================
        // Event Handler

        public void OnClickTranslateButton()
        {
            ObjectEditor.I.ChangeEditMode(EditMode.Translate);
        }

        public void OnClickRotateButton()
        {
            ObjectEditor.I.ChangeEditMode(EditMode.Rotate);
        }

        public void OnClickScaleButton()
        {
            ObjectEditor.I.ChangeEditMode(EditMode.Scale);
        }

        public void OnClickAnimationButton()
        {
            if (onClickedAnimationButton == null)
            {
                return;
            }

            onClickedAnimationButton();
        }

        public void OnClickDeleteButton()
        {
            // Reads the current object without a null check, so this expects an object to be
            // selected while the menu is shown.
            EditableObject currentEditablObject = ObjectEditor.I.CurrentEditableObject;

            DeleteObjectCommand command = CommandManager.I.Create<DeleteObjectCommand>()
                .SetParameter(currentEditablObject.Id);
            CommandManager.I.Handle(command);
        }

        public void OnClickCloseButton()
        {
            // Closing goes through an UnselectCommand rather than switching menus directly here.
            UnselectCommand command = CommandManager.I.Create<UnselectCommand>();
            CommandManager.I.Handle(command);
        }
    }
}
