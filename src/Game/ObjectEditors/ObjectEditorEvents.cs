/*
 * Process-wide hub of editor events, created on first access of I; each Invoke method raises its
 * event only when at least one handler is attached.
 */
using System;

namespace DRADEVO.Game.ObjectEditors
{
    /// <summary>
    /// Actionを利用したイベント管理クラス
    /// </summary>
    public class ObjectEditorEvents
    {
        private static ObjectEditorEvents instance;

        private ObjectEditorEvents()
        {
        }

        public static ObjectEditorEvents I
        {
            get
            {
                if (instance == null)
                {
                    instance = new ObjectEditorEvents();
                }
                return instance;
            }
        }
        
        
        // 選択
        public event Action<EditableObject> onSelect;
        public void InvokeSelect(EditableObject selectedObject)
        {
            // Returning early avoids invoking a null delegate when nobody has subscribed.
            if (onSelect == null) return;
            onSelect(selectedObject);
        }
        
        
        // 選択解除
        public event Action onUnselect;
        public void InvokeUnSelect()
        {
            if (onUnselect == null) return;
            onUnselect();
        }
        
        
        // 編集モードが変更された
        public event Action<EditMode> onChangeEditMode;
        public void InvokeChangeEditMode(EditMode editMode)
        {
            if (onChangeEditMode == null) return;
            onChangeEditMode(editMode);
        }
    }
}
