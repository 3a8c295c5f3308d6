/*
 * Holds the single active selector component and the item buttons it creates. Build tears down the
 * items and the previous selector, then adds the new one. Selectors call Create from their Start
 * to add items, and clicks keep exactly one item highlighted.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DRADEVO.Game
{
    public class UISelector : MonoBehaviour
    {
        //=================================================
        // Field
        UISelectorAbstract m_CurrentSelector;

        [SerializeField]
        GameObject m_ItemPrefab;

        List<UISelectorItem> m_ItemList = new List<UISelectorItem>();

        //=================================================
        // Property
        public UISelectorAbstract Current
        {
            get { return m_CurrentSelector; }
        }

        //=================================================
        // 処理
        public T Build<T>(object parameter = null) where T : UISelectorAbstract
        {
            // Clean runs first so the previous selector's items are cleared from the list.
            Clean();

            if (m_CurrentSelector != null)
            {
                Destroy(m_CurrentSelector);
                m_CurrentSelector = null;
            }

            // AddComponent runs Awake at once but Start later, so the parameter set on the next
            // line is in place when Start builds the items.
            m_CurrentSelector = gameObject.AddComponent<T>();
            m_CurrentSelector.SetParameter(parameter);
            return m_CurrentSelector as T;
        }

        private void Clean()
        {
            // Every child is destroyed, not only items. Destroy takes effect at the end of the
            // frame.
            foreach (Transform child in this.transform)
            {
                Destroy(child.gameObject);
            }

            m_ItemList.Clear();
        }

        public UISelectorItem Create()
        {
            UISelectorItem item = Instantiate(m_ItemPrefab, this.transform).GetComponent<UISelectorItem>();
            // Added before the selector's own handler, so highlighting happens first on click.
            item.AddClickHandler(OnSelected);
            m_ItemList.Add(item);
            return item;
        }

        //=================================================
        // Action
        private void OnSelected(UISelectorItem selectedItem)
        {
            foreach (UISelectorItem item in m_ItemList)
            {
                item.SetSelected(item == selectedItem);
            }
        }
        
    }
}
