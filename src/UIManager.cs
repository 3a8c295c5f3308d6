/*
 * Owns the UI canvases: panels are created from prefabs under the active canvas, moved between the
 * active and inactive canvases, and destroyed on removal; it also exposes the loading panel.
 */
using UnityEngine;

namespace DRADEVO
{
    public class UIManager : Singleton<UIManager>
    {
        [SerializeField] private UILoading  m_Loading;
        public UILoading Loading => m_Loading;
        
        // panel variables
        [SerializeField] private Canvas m_DeactiveCanvas;
        [SerializeField] private Canvas m_ActiveCanvas;

        /// <summary>
        /// Returns the new copy, not the prefab, so callers must keep and later remove this
        /// instance.
        /// </summary>
        public T Add<T>(T prefab) where T : UIPanel
        {
            var instance = Instantiate(prefab, m_ActiveCanvas.transform);
            return instance;
        }

        public void Remove<T>(T instance) where T : UIPanel
        {
            Destroy(instance.gameObject);
        }

        public void Active(UIPanel panel)
        {
            panel.transform.SetParent(m_ActiveCanvas.transform);
        }
        
        public void Deactive(UIPanel panel)
        {
            panel.transform.SetParent(m_DeactiveCanvas.transform);
        }
    }
}
