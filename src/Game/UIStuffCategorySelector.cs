/*
 * Lists stuff categories, using the category number as the parameter and setting no icon. A click
 * rebuilds the selector as UIStuffModelSelector for that category.
 */
using UnityEngine;
using DRADEVO.Databases;

namespace DRADEVO.Game
{
    public class UIStuffCategorySelector : UISelectorAbstract
    {
        //=================================================
        // MonoBehaviour
        void Start()
        {
            foreach (int category in Databases.Database.I.StuffModelTable.Categories())
            {
                UISelectorItem item = Selector.Create();
                item
                    .SetParameter(category)
                    .AddClickHandler(OnSelected);
            }
        }

        //=================================================
        // Action
        private void OnSelected(UISelectorItem item)
        {
            Selector.Build<UIStuffModelSelector>(item.GetParameter());
        }
    }
}
