/*
 * Adds the SceneManager, runs BootScene with an empty initializer, then disables Unity logging.
 */
using UnityEngine;

namespace DRADEVO.Main
{
    public class Main : MonoBehaviour
    {
        private void Awake()
        {
            gameObject.AddComponent<SceneManager>();
            SceneManager.I.Run<BootScene>(scene => { });
            Debug.unityLogger.logEnabled = false;
        }
    }
}
