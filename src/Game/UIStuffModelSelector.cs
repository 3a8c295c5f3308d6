/*
 * Lists the stuff models of one category and, when an unlocked one is clicked, has the object
 * editor create it.
 */
using System.IO;
using UnityEngine;
using DRADEVO.Databases;
using DRADEVO.Game.ObjectEditors;

namespace DRADEVO.Game
{
    public class UIStuffModelSelector : UISelectorAbstract
    {
        //=================================================
        // MonoBehaviour
        void Start()
        {
            // Parameter must be a boxed int; unboxing null or another type throws.
            foreach (StuffModelRow StuffModel in Databases.Database.I.StuffModelTable.FindManyByCategory((int)Parameter))
            {
                UISelectorItem item = Selector.Create();

                bool unLock = AppManager.I.User.Unlocked(StuffModel);
                item.SetParameter(StuffModel)
                    .SetTexture(StuffModel.LoadIcon())
                    .SetLock(!unLock)
                    .AddClickHandler(OnSelected);
            }
        }

        //=================================================
        // Action
        private void OnSelected(UISelectorItem item)
        {
            if (item.IsLock())
            {
                return;
            }

            StuffModelRow StuffModel = (StuffModelRow)item.GetParameter();

            // Created directly through ObjectEditor rather than through a CommandManager command.
            ObjectEditor.I.Create(new StuffStruct(StuffModel.Id));
        }
    }
}
