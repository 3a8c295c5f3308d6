/*
 * Holds the telop and caption input fields and exposes their text as properties. It raises one
 * onChanged event, which carries no text, whenever either field's value changes. The panel is
 * hidden while an object is selected and shown again on unselection.
 */
using System;
using DRADEVO.Game.ObjectEditors;
using UnityEngine;
using UnityEngine.UI;

namespace DRADEVO.Game
{
    public class UITelop : MonoBehaviour
    {
        [SerializeField]
        private InputField m_TelopField;

        [SerializeField]
        private InputField m_CaptionField;

        public string TelopText
        {
            get => m_TelopField.text;
            // Assigning the text also fires the field's onValueChanged, so after Start a write
            // through this property raises onChanged as well.
            set => m_TelopField.text = value;
        }

        public string CaptionText
        {
            get => m_CaptionField.text;
            set => m_CaptionField.text = value;
        }

        public event Action onChanged;

        private void Start()
        {
            ObjectEditorEvents.I.onSelect += OnSelectedObject;
            ObjectEditorEvents.I.onUnselect += OnUnselectedObject;
            // Both fields feed the same handler, so a listener cannot tell which one changed and
            // must read TelopText and CaptionText itself.
            m_TelopField.onValueChanged.AddListener(OnChanged);
            m_CaptionField.onValueChanged.AddListener(OnChanged);
        }

        private void OnDestroy()
        {
            ObjectEditorEvents.I.onSelect -= OnSelectedObject;
            ObjectEditorEvents.I.onUnselect -= OnUnselectedObject;
            m_TelopField.onValueChanged.RemoveListener(OnChanged);
            m_CaptionField.onValueChanged.RemoveListener(OnChanged);
        }

        private void OnChanged(string text)
        {
            onChanged?.Invoke();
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
