/*
 * Acts as the single access point for the game screen's panels. It exposes the telop, flash and
 * inspector panels and wires the operation and lighting panels in Setup. It also toggles the lock
 * and editor-root objects, and turns camera and title clicks into the onCamera and onTitle events.
 */
using System;
using System.Collections;
using DG.Tweening;
using DRADEVO.Game.ObjectEditors;
using UnityEngine;
using UnityEngine.UI;

namespace DRADEVO.Game
{
    public class UIGame : Singleton<UIGame>
    {
        [SerializeField]
        private UITelop m_Telop;

        [SerializeField]
        private UIFlash m_Flash;

        [SerializeField]
        private UINavi m_Navi;

        [SerializeField]
        private UIInspector m_Inspector;

        [SerializeField]
        private UIOperation m_Operation;

        [SerializeField]
        private UILighting m_Lighting;

        [SerializeField]
        private GameObject m_Lock;

        [SerializeField]
        private GameObject m_EditorRoot;

        public UITelop telop => m_Telop;
        public UIFlash flash => m_Flash;
        public UIInspector inspector => m_Inspector;

        public event Action onCamera;
        public event Action onTitle;

        /// <summary>
        /// Does all of its work before the first yield and then ends, so a caller yielding on it
        /// finishes in one step. It must run before the undo, redo or lighting buttons are used,
        /// since those panels act on the objects passed in here.
        /// </summary>
        public IEnumerator Setup(CommandManager commandManager, Lighting lighting)
        {
            m_Operation.Construct(commandManager);
            m_Lighting.Setup(lighting);

            yield break;
        }

        public void Lock()
        {
            m_Lock.SetActive(true);
        }

        public void Unlock()
        {
            m_Lock.SetActive(false);
        }

        public void HideEditor()
        {
            m_EditorRoot.SetActive(false);
        }

        public void ShowEditor()
        {
            m_EditorRoot.SetActive(true);
        }

        public void OnCamera()
        {
            onCamera?.Invoke();
        }

        public void OnTitle()
        {
            onTitle?.Invoke();
        }
    }
}
