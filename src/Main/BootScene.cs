/*
 * Startup scene. It loads the Common scene, then either hands control to a registered stand-alone
 * booter or pushes the title scene behind the loading transition.
 */
using System.Collections;
using Lorvitix.SceneManagement;
using UnityEngine;

namespace DRADEVO.Main
{
    public class BootScene : Scene
    {
        public static RootScene bootScene;
        public static IStandAlone standAlone;

        protected override IEnumerator OnCreate()
        {
            yield return LoadSceneAsync("Common");

            yield return 0;
        }

        protected override IEnumerator OnEnter()
        {
            Debug.Log("standAlone is " + (standAlone != null ? "not null" : "null"));
            if (standAlone != null)
            {
                standAlone.Boot(this);
                // Clearing the static field means only the first entry takes the stand-alone path,
                // and any later entry falls through to Boot.
                standAlone = null;
            } else
            {
                Boot();
            }

            yield break;
        }

        protected override IEnumerator OnTerminate()
        {
            yield break;
        }

        private void Boot()
        {
            Push<Title.TitleScene>(transition: UIManager.I.Loading);
        }

        /// <summary>
        /// Lets a stand-alone booter push any RootScene with its own initializer, using the same
        /// loading transition as the normal boot.
        /// </summary>
        public void InvokeBoot<T>(System.Action<T> initializer) where T : RootScene
        {
            Push(initializer, transition: UIManager.I.Loading);
        }

        private void OnReboot()
        {
            Change<BootScene>();
        }
    }
}
