/*
 * Fills the placement category bar with one leading character item and then one item per stuff
 * category, each showing a representative row. A click forwards that row through onSelected, and
 * UIMenu picks the next item list from the row's type.
 */
using UnityEngine;
using DRADEVO.Databases;
using System;

namespace DRADEVO.Game
{
    public class UICategorySelector : UISelectorAbstract
    {
        //=================================================
        // Event
        public event Action<object> onSelected;

        //=================================================
        // MonoBehaviour
        void Start()
        {
            // The row with Id 1 is kept as the fallback, and the scan stops at the first unlocked
            // row. E.g. with rows 1 (locked) and 2 (unlocked), the item shows row 2, unlocked and
            // selected. With none unlocked, it shows row 1, locked.
            HumanRow defaultCharacter = null;
            HumanRow firstCharacter = null;
            foreach (HumanRow character in Databases.Database.I.HumanTable.Rows())
            {
                if (character.Id == 1)
                {
                    defaultCharacter = character;
                }
                
                if(AppManager.I.User.Unlocked(character))
                {
                    firstCharacter = character;
                    break;
                }
            }

            // UISelector.Create already adds the highlight handler, so a click both highlights the
            // item and calls OnSelected.
            UISelectorItem defaultItem = Selector.Create();
            if (firstCharacter != null)
            {
                defaultItem
                    .SetParameter(firstCharacter)
                    .SetTexture(firstCharacter.LoadIcon())
                    .SetLock(false)
                    .SetSelected(true)
                    .AddClickHandler(OnSelected);
            }else
            {
                defaultItem
                   .SetParameter(defaultCharacter)
                   .SetTexture(defaultCharacter.LoadIcon())
                   .SetLock(true)
                   .SetSelected(false)
                   .AddClickHandler(OnSelected);
            }
            
            // Same rule for each stuff category, with No 1 as the fallback; these items are never
            // pre-selected.
            foreach (int category in Databases.Database.I.StuffModelTable.Categories())
            {
                StuffModelRow defaultStuff = null;
                StuffModelRow firstStuff = null;

                foreach (StuffModelRow stuff in Databases.Database.I.StuffModelTable.FindManyByCategory(category))
                {
                    if (stuff.No == 1)
                    {
                        defaultStuff = stuff;
                    }

                    if(AppManager.I.User.Unlocked(stuff))
                    {
                        firstStuff = stuff;
                        break;
                    }
                }

                UISelectorItem item = Selector.Create();
                if(firstStuff != null)
                {
                    item.SetParameter(firstStuff)
                    .SetTexture(firstStuff.LoadIcon())
                    .SetLock(false)
                    .SetSelected(false)
                    .AddClickHandler(OnSelected);
                }else
                {
                    item.SetParameter(defaultStuff)
                    .SetTexture(defaultStuff.LoadIcon())
                    .SetLock(true)
                    .SetSelected(false)
                    .AddClickHandler(OnSelected);
                }
                
            }
        }

        //=================================================
        // Action
        private void OnSelected(UISelectorItem item)
        {
            // Lock state is not checked here, so the row is forwarded whether it is locked or not.
            if (onSelected == null)
            {
                return;
            }

            object parameter = item.GetParameter();

            onSelected(parameter);
        }
    }
}
