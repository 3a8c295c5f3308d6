// The host side of the stand-in engine: what the Unity player itself would do (register scene, prefab and
// resource builders, run frames, feed input). Used by stubs/Player and the tests.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        // Scene content: a builder that creates the scene's root objects (they join the scene being loaded).
        public static void RegisterScene(string name, Action build)
        {
            Engine.SceneBuilders[name] = build;
        }

        // A Resources path served by a builder (checked before files under Resources/); built once on first Load, then cached.
        public static void RegisterResource(string path, Func<Object> build)
        {
            Engine.ResourceBuilders[path] = build;
            Engine.ResourceCache.Remove(path);
        }

        // Builds a prefab: a new root GameObject named `name`, filled by `build` while asleep and in no scene.
        // Instantiate of this root (or of any of its components) runs `build` again on a fresh root, then wakes it.
        public static GameObject Prefab(string name, Action<GameObject> build)
        {
            Engine.BeginBuild(true);
            try
            {
                var root = new GameObject(name);
                root.m_Builder = build;
                build?.Invoke(root);
                return root;
            }
            finally
            {
                Engine.EndBuild();
            }
        }

        // One frame (Time.deltaTime = 1/30 s): pending scene loads, Start, Update, LateUpdate, coroutines,
        // end of frame, deferred destroys.
        public static void Step()
        {
            Engine.Step();
        }

        // Step() until that much simulated time has passed.
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / Engine.DeltaTime - 1e-4);
            for (int i = 0; i < frames; i++)
            {
                Step();
            }
        }

        // Destroys every object and scene, clears registrations, input, the PlayerPrefs cache and time: a fresh engine.
        public static void Reset()
        {
            Engine.Reset();
            Input.Reset();
            PlayerPrefs.Drop();
        }

        // Roots of loaded scenes in load order (creation order within a scene), then DontDestroyOnLoad ones.
        public static IEnumerable<GameObject> RootObjects()
        {
            return Engine.AllRoots().Where(go => !go.m_Destroyed).ToList();
        }

        public static void SetTouches(params Touch[] touches) => Input.SetTouches(touches);
        public static void SetMousePosition(Vector3 position) => Input.SetMousePosition(position);
        public static void PressKey(KeyCode key) => Input.PressKey(key);
        public static void SetGyroAttitude(Quaternion attitude) => Input.SetGyroAttitude(attitude);
    }
}
