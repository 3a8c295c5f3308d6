using System;
using System.Collections.Generic;
using DRADEVO.Game.ObjectEditors;
using UnityEngine;

namespace DRADEVO
{
    public class SceneListDialog : UIPanel
    {
        [SerializeField] private SceneListItem m_ItemPrefab;
        [SerializeField] private Transform m_Content;

        public event Action onClose = () => {};
        public event Action<SceneSaveData> onSelectedToEdit = scene => {};
        public event Action<SceneSaveData> onSelectedToDelete = scene => {};

        public void Construct( List<SceneSaveData> scenes )
        {
            foreach (var scene in scenes)
            {
                var item = Instantiate(m_ItemPrefab, m_Content);
                item.Construct(scene);
                item.onClickedEditButton += () => onSelectedToEdit(item.SaveData);
                item.onClickedDeleteButton += () =>
                {
                    onSelectedToDelete(item.SaveData);
                    // 削除したものはリストから消す
                    Destroy(item.gameObject);
                };
            }
        }

        public void OnClickCloseButton()
        {
            onClose();
        }
    }
}
