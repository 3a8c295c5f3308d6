/*
 * Tracks which saved-scene id the editor is working on and writes the live scene to the shared
 * save data under that id.
 */
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
    public class ObjectEditRecorder : MonoBehaviour
    {
        private int m_EdittingId;

        public int EdittingId
        {
            get => m_EdittingId;
        }

        private void Start()
        {
            var saveData = SaveData.LoadIfNot();
            // A fresh session starts on an unused id: with saved ids 1 and 2 this is 3.
            m_EdittingId = saveData.NewId();
        }

        public void NewScene()
        {
            var saveData = SaveData.LoadIfNot();
            m_EdittingId = saveData.NewId();
        }

        public void LoadFromSaveData(SceneSaveData scene)
        {
            // Adopting the loaded id makes the next save replace that scene.
            m_EdittingId = scene.id;
        }

        public void SaveScene(ObjectContainer container)
        {
            var saveData = SaveData.LoadIfNot();
            var scene = SceneSaveData.Create(
                m_EdittingId
                , "NAME"
                , container
                , CameraManager.I
                , UIGame.I.telop
                , Lighting.I);
            saveData.Save(m_EdittingId, scene);
        }
    }
}
