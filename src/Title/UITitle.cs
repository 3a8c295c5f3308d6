/*
 * Title screen view. Setup sets whether the resume button is interactable and fills in the gacha
 * point label. Each button handler raises the matching event for TitleScene to handle.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace DRADEVO.Title
{
    public class UITitle : Singleton<UITitle>
    {
        public event Action onPlay;
        public event Action onResume;
        public event Action onGacha;
        public event Action onHelp;
        /// <summary>
        /// 所持用ガチャポイント
        /// </summary>
        [SerializeField]
        private Text m_HavingGachaPointLabel;

        [SerializeField]
        private Button m_ResumeButton;

        public IEnumerator Setup(bool canResume)
        {
            m_ResumeButton.interactable = canResume;
            SetGachaPointLabel();
            yield break;
        }

        private void SetGachaPointLabel()
        {
            // The label's authored text serves as the format string, so it must contain a {0}
            // placeholder; the formatted result replaces that text.
            m_HavingGachaPointLabel.text = string.Format(m_HavingGachaPointLabel.text, AppManager.I.GetGachaPoint());
        }

        public void OnPlay()
        {
            onPlay?.Invoke();
        }

        public void OnResume()
        {
            onResume?.Invoke();
        }

        public void OnGacha()
        {
            onGacha?.Invoke();
        }

        public void OnHelp()
        {
            onHelp?.Invoke();
        }
    }
}
