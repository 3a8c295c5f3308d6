/*
 * Flashes the screen by setting the attached Image to opaque white and then fading its alpha to
 * zero over two seconds with DOTween.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace DRADEVO.Game
{
    public class UIFlash : MonoBehaviour
    {
        private Image m_Image;

        private void Awake()
        {
            m_Image = GetComponent<Image>();
        }

        /// <summary>
        /// A coroutine can yield on the returned instruction to wait until the fade ends.
        /// </summary>
        public YieldInstruction Flash()
        {
            m_Image.color = Color.white;
            return m_Image.DOFade(0, 2).WaitForCompletion();
        }
    }
}
