/*
 * Lets a scene start on its own: on Awake, if the scene named Main is not loaded, it records
 * itself in BootScene.standAlone and loads Main; Boot later hands Initializer to the boot scene
 * for root type T.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace DRADEVO.Main
{
    public abstract class StandAlone<T> : MonoBehaviour, IStandAlone where T : RootScene
    {
        public abstract void Initializer(T scene);
        
        private void Awake()
        {
            var scene = UnityEngine.SceneManagement.SceneManager.GetSceneByName("Main");
            Debug.Log("main scene is " + (scene.isLoaded ? "loaded" : "not loaded"));
            if (!scene.isLoaded)
            {
                BootScene.standAlone = this;
                UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
            }

        }

        public void Boot(BootScene bootScene)
        {
            bootScene.InvokeBoot<T>(Initializer);
        }
    }
}
