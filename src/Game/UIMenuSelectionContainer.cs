using System;
using UnityEngine;

namespace DRADEVO.Game
{
    /// <summary>
    /// NOTE: 配置物・ポーズを選ぶメニュー
    /// </summary>
    [RequireComponent(typeof(ToggleAnimationPlayer))]
    public class UIMenuSelectionContainer : MonoBehaviour, IHasToggleAnimationPlayer
    {
        //=================================================
        // Field
        ToggleAnimationPlayer m_ToggleAnimationPlayer;

        [SerializeField]
        UISelector m_Selector;

        [SerializeField]
        UISelector m_CategorySelector;

        //=================================================
        // Property
        public ToggleAnimationPlayer ToggleAnimationPlayer
        {
            get
            {
                return m_ToggleAnimationPlayer != null ? m_ToggleAnimationPlayer : m_ToggleAnimationPlayer = GetComponent<ToggleAnimationPlayer>();
            }
        }

        //=================================================
        // Event
        public event Action onClose;

        //=================================================
        // 処理
        public T BuildSelector<T>(object parameter = null) where T : UISelectorAbstract
        {
            return m_Selector.Build<T>(parameter);
        }

        public T BuildCategorySelector<T>() where T : UISelectorAbstract
        {
            return m_CategorySelector.Build<T>();
        }

        //=================================================
        // Event Handler
        public void OnClickCloseButton()
        {
            onClose?.Invoke();
        }
    }
}
