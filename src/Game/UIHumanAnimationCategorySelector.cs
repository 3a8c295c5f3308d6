/*
 * Builds one item per human animation category, using the first unlocked animation in that
 * category as its icon or, failing that, the one with No 1. Clicking an item reports its row's
 * category number through onSelected, which UIMenu uses to rebuild the animation list.
 */
using UnityEngine;
using DRADEVO.Databases;
using System;

namespace DRADEVO.Game
{
    public class UIHumanAnimationCategorySelector : UISelectorAbstract
    {
        //=================================================
        // Event
        public event Action<int> onSelected;

        //=================================================
        // MonoBehaviour
        void Start()
        {
            foreach (int category in Databases.Database.I.HumanAnimationTable.Categories())
            {
                HumanAnimationRow defaultModel = null;
                HumanAnimationRow firstModel = null;

                foreach (HumanAnimationRow model in Databases.Database.I.HumanAnimationTable.FindManyByCategory(category))
                {
                    if(model.No == 1)
                    {
                        defaultModel = model;
                    }

                    if(AppManager.I.User.Unlocked(model))
                    {
                        firstModel = model;
                        break;
                    }
                }

                UISelectorItem item = Selector.Create();
                // Both branches leave the item unlocked, so every category stays clickable.
                if (firstModel != null)
                {
                    item.SetParameter(firstModel).SetTexture(firstModel.LoadIcon())
                    .SetLock(false).SetSelected(false).AddClickHandler(OnSelected);
                }else
                {
                    item.SetParameter(defaultModel).SetTexture(defaultModel.LoadIcon())
                    .SetLock(false).SetSelected(false).AddClickHandler(OnSelected);
                }
            }
        }

        private void OnSelected(UISelectorItem item)
        {
            // The parameter here is a HumanAnimationRow, and only its Category is passed on.
            int category = (item.GetParameter() as HumanAnimationRow).Category;
            if (onSelected == null)
            {
                return;
            }

            onSelected(category);
        }
    }
}
