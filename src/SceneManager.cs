/*
 * Lazily supplies one shared SceneManager component: it reuses the cached one, else finds one in
 * the loaded scenes, else creates it on a new GameObject.
 */
using Lorvitix.SceneManagement;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace DRADEVO
{
    public class SceneManager : Lorvitix.SceneManagement.SceneManager
    {
        private static SceneManager instance;
    
        public static SceneManager I
        {
    
            get
            {
                // Unity's overloaded null check also treats a destroyed component as null, so a
                // destroyed manager gets looked up or recreated.
                if (instance == null)
                {
                    instance = FindObjectOfType(typeof(SceneManager)) as SceneManager;
                        
                    if (instance == null)
                    {
                        instance = new GameObject("SceneManager").AddComponent<SceneManager>();
                    }
                }
                return instance;
            }
        }
    }
}
