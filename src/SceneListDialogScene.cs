/*
 * Popup that lists the saved scenes from SaveData and routes the panel's choices. Editing pops the
 * popup and passes the chosen save to onSelected, deleting removes the save from storage, and
 * closing pops with onClosed. Init supplies both callbacks.
 */
using System.Collections;
using DRADEVO.Game.ObjectEditors;

namespace DRADEVO
{
    public class SceneListDialogScene : PopupScene<SceneListDialog>
    {
        protected override string resourcePath => "UI/SceneListDialog";

        private SaveData saveData;

        private System.Action<Game.ObjectEditors.SceneSaveData> onSelected;
        private System.Action onClosed;

        public void Init(System.Action<Game.ObjectEditors.SceneSaveData> onSelected, System.Action onClosed)
        {
            this.onSelected = onSelected;
            this.onClosed = onClosed;
        }

        protected override IEnumerator OnCreate()
        {
            yield return base.OnCreate();

            saveData = SaveData.Load();

            m_UIPanel.Construct(saveData.Scenes());
            m_UIPanel.onClose += OnClose;
            m_UIPanel.onSelectedToEdit += OnSelectedToEdit;
            m_UIPanel.onSelectedToDelete += OnSelectedToDelete;
        }

        protected override IEnumerator OnTerminate()
        {
            m_UIPanel.onClose -= OnClose;
            m_UIPanel.onSelectedToEdit -= OnSelectedToEdit;
            m_UIPanel.onSelectedToDelete -= OnSelectedToDelete;

            yield return base.OnTerminate();
        }

        public void OnClose()
        {
            Pop(onClosed);
        }

        public void OnSelectedToEdit(Game.ObjectEditors.SceneSaveData sceneSaveData)
        {
            // The chosen save reaches onSelected only through the callback handed to Pop.
            // onSelected is called without a null check, so Init must give a non-null one.
            Pop(() =>
            {
                onSelected(sceneSaveData);
            });
        }

        public void OnSelectedToDelete(Game.ObjectEditors.SceneSaveData sceneSaveData)
        {
            // Removes the entry by its id and writes the save data at once; the panel's list is
            // not rebuilt here.
            saveData.Delete(sceneSaveData.id).Save();
        }
    }
}
