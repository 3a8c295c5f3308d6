/*
 * Loading panel whose Setup swaps in a logo sprite and resizes the image to the sprite's native
 * size, finishing at once.
 */
using System.Collections;
using Lorvitix.SceneManagement;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace DRADEVO
{
    public class UILoading : UIPanel, ITransition
    {
        [SerializeField] private Image m_Logo;

        public IEnumerator Setup(Sprite logo)
        {
            m_Logo.sprite = logo;

            m_Logo.SetNativeSize();

            yield break;
        }
    }
}
