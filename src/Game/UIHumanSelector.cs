/*
 * Lists every human row with locked ones marked, and places the clicked unlocked character through
 * a DispositionCommand.
 */
using System.IO;
using UnityEngine;
using DRADEVO.Databases;
using DRADEVO.Game.ObjectEditors;

namespace DRADEVO.Game
{
    public class UIHumanSelector : UISelectorAbstract
    {
        //=================================================
        // MonoBehaviour
        void Start()
        {
            foreach (HumanRow row in Databases.Database.I.HumanTable.Rows())
            {
                UISelectorItem item = Selector.Create();
                bool unLock = AppManager.I.User.Unlocked(row);
                item.SetParameter(row)
                    .SetTexture(row.LoadIcon())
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

            HumanRow character = (HumanRow)item.GetParameter();

            // The row Id is cast straight to HumanType, so ids must match that enum's values; the
            // second argument is 0.
            HumanStruct human = new HumanStruct((HumanType)character.Id, 0);
            DispositionCommand command = CommandManager.I.Create<DispositionCommand>()
                .SetParameter(human, null);
            CommandManager.I.Handle(command);

        }
    }
}
