/*
 * Lists the human animations of one category and, on click, changes the animation of the selected
 * human through a ChangeAnimationCommand.
 */
using System.IO;
using UnityEngine;
using DRADEVO.Databases;
using DRADEVO.Game.ObjectEditors;

namespace DRADEVO.Game
{
    public class UIHumanAnimationSelector : UISelectorAbstract
    {
        //=================================================
        // MonoBehaviour
        void Start()
        {
            // The category defaults to 0 when no parameter was given; UIMenu passes the first
            // table category.
            int category = 0;
            if(Parameter != null)
            {
                category = (int)Parameter;
            }

            // データベースから全件読み込む
            foreach (HumanAnimationRow row in Databases.Database.I.HumanAnimationTable.FindManyByCategory(category))
            {
                UISelectorItem item = Selector.Create();
                bool unLock = AppManager.I.User.Unlocked(row);
                // The item stores the animation Id as an int, not the row, which is why OnSelected
                // unboxes it.
                item.SetParameter(row.Id)
                    .SetTexture(row.LoadIcon())
                    .SetLock(!unLock)
                    .AddClickHandler(OnSelected);
            }
        }

        //=================================================
        // Action
        private void OnSelected(UISelectorItem item)
        {
            if(item.IsLock())
            {
                return;
            }

            int id = (int)item.GetParameter();

            EditableHuman currentEditableHuman = ObjectEditor.I.CurrentEditableObject as EditableHuman;
            // Nothing happens unless the current editable object is a human.
            if(currentEditableHuman != null)
            {
                ChangeAnimationCommand command = CommandManager.I.Create<ChangeAnimationCommand>().SetParameter(currentEditableHuman.Id, id);
                CommandManager.I.Handle(command);
            }
        }
    }
}
