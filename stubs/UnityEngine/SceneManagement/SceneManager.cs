// Stand-in for Unity's UnityEngine.SceneManagement: Scene handles and SceneManager. A scene's content comes
// from the builder registered with Host.RegisterScene; loads and unloads happen at the start of the next frame.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene : IEquatable<Scene>
    {
        private readonly int m_Handle;

        internal Scene(SceneData data)
        {
            m_Handle = data?.handle ?? 0;
        }

        internal SceneData Data => Engine.SceneHandles.TryGetValue(m_Handle, out var data) ? data : null;

        public int handle => m_Handle;
        public string name => Data?.name;
        public bool isLoaded => Data != null && Data.loaded;
        public bool IsValid() => Data != null;
        public GameObject[] GetRootGameObjects() => Data?.roots.Where(r => !r.m_Destroyed).ToArray() ?? new GameObject[0];

        public static bool operator ==(Scene a, Scene b) => a.m_Handle == b.m_Handle;
        public static bool operator !=(Scene a, Scene b) => a.m_Handle != b.m_Handle;
        public bool Equals(Scene other) => m_Handle == other.m_Handle;
        public override bool Equals(object other) => other is Scene s && Equals(s);
        public override int GetHashCode() => m_Handle;
    }

    public static class SceneManager
    {
        public static Scene GetSceneByName(string name) => new Scene(Engine.Scenes.FirstOrDefault(s => s.name == name));

        public static bool SetActiveScene(Scene scene)
        {
            var data = scene.Data;
            if (data == null || !data.loaded || !Engine.Scenes.Contains(data)) return false;
            Engine.ActiveScene = data;
            return true;
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            LoadSceneAsync(sceneName, mode);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            // For a scene it can't load, Unity logs an error and returns null; here an
            // ArgumentException is thrown instead, from LoadScene as well.
            if (sceneName == null || !Engine.SceneBuilders.ContainsKey(sceneName))
            {
                throw new ArgumentException("Scene '" + sceneName + "' couldn't be loaded: it is not registered with the host.");
            }
            var op = new AsyncOperation();
            Engine.SceneOperations.Add(new SceneOperation { name = sceneName, mode = mode, operation = op });
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName) => UnloadSceneAsync(GetSceneByName(sceneName));

        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            var data = scene.Data;
            if (data == null || !data.loaded)
            {
                Debug.LogError("Scene to unload is invalid");
                return null;
            }
            var op = new AsyncOperation();
            Engine.SceneOperations.Add(new SceneOperation { unload = true, target = data, operation = op });
            return op;
        }
    }
}
