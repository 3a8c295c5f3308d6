/*
 * One row of the saved-scene list, keeping the SceneSaveData it was built with. Its edit and
 * delete events carry no data, so listeners read SaveData to learn which save was chosen.
 */
using DRADEVO.Game.ObjectEditors;
using System;
using UnityEngine;

namespace DRADEVO
{
    public class SceneListItem : MonoBehaviour
    {
        public SceneSaveData SaveData { get; private set; }

        public event Action onClickedEditButton;

        public event Action onClickedDeleteButton;

        public void Construct(SceneSaveData sceneSaveData)
        {
            SaveData = sceneSaveData;
        }

        public void OnClickEditButton()
        {
            onClickedEditButton?.Invoke();
        }

        public void OnClickDeleteButton()
        {
            onClickedDeleteButton?.Invoke();
        }
    }
}
