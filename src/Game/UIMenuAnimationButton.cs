/*
 * A button that plays one human animation on the currently selected human when clicked. Setup
 * assigns the animation and must run before the first click.
 */
using UnityEngine;
using UnityEngine.UI;
using DRADEVO.Databases;
using DRADEVO.Game.ObjectEditors;

namespace DRADEVO.Game
{
    [RequireComponent(typeof(Button))]
    public class UIMenuAnimationButton : MonoBehaviour
    {
        //=================================================
        // Field
        private HumanAnimationRow m_HumanAnimation;

        //=================================================
        // MonoBehaviour
        void Awake()
        {
            GetComponent<Button>().onClick.AddListener(OnClick);
        }

        //=================================================
        // Mutator
        public void Setup(HumanAnimationRow humanAnimation)
        {
            m_HumanAnimation = humanAnimation;
        }

        //=================================================
        // Event Handler
        public void OnClick()
        {
            EditableHuman editableHuman = ObjectEditor.I.CurrentEditableObject as EditableHuman;
            if (editableHuman != null)
            {
                // Plays the animation directly on the human instead of handling a command through
                // CommandManager.
                editableHuman.Play(m_HumanAnimation.Id);
            }
        }
    }
}
