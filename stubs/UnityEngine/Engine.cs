// Stand-in for the Unity player's inner bookkeeping: scenes, builds (scene and prefab content being made),
// life cycle messages found by reflection, the frame loop and deferred destroys. Internal; the host drives it
// through UnityEngine.Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal sealed class SceneData
    {
        public int handle;
        public string name;
        public bool loaded;
        public readonly List<GameObject> roots = new();
    }

    // Objects and components made while a scene, a prefab or a clone is being built; they wake when it ends.
    internal sealed class Build
    {
        public bool prefab;
        public SceneData scene;
        public readonly List<GameObject> objects = new();
        public readonly List<Component> components = new();
    }

    internal sealed class SceneOperation
    {
        public string name;
        public bool unload;
        public SceneData target;
        public SceneManagement.LoadSceneMode mode;
        public AsyncOperation operation;
    }

    internal static class Engine
    {
        public const float DeltaTime = 1f / 30f;

        public static readonly List<SceneData> Scenes = new();
        public static readonly Dictionary<int, SceneData> SceneHandles = new();
        public static readonly Dictionary<string, Action> SceneBuilders = new();
        public static readonly Dictionary<string, Func<Object>> ResourceBuilders = new();
        public static readonly Dictionary<string, Object> ResourceCache = new();
        public static readonly List<SceneOperation> SceneOperations = new();
        public static readonly List<Build> Builds = new();
        public static readonly List<MonoBehaviour> Behaviours = new();
        public static readonly List<Camera> Cameras = new();
        public static readonly List<Coroutine> Coroutines = new();
        public static readonly List<Object> PendingDestroy = new();
        public static SceneData ActiveScene;
        public static SceneData DontDestroyScene;
        public static int Frame;
        public static double Time;
        public static GameObject NextOwner;
        private static int s_NextHandle;

        // Like Unity, refuses engine calls made while a component is constructed (its field initializers too).
        public static void NotInConstructor(string member)
        {
            if (NextOwner != null) throw new InvalidOperationException(member + " can't be called from a component's constructor or field initializer; call it in Awake or Start");
        }

        private static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new();
        private static readonly Dictionary<Type, int> s_Orders = new();

        public static void Reset()
        {
            AllRoots().ToList().ForEach(DestroyNow);
            foreach (var list in new IList[] { Scenes, SceneOperations, Builds, Behaviours, Cameras, Coroutines, PendingDestroy })
            {
                list.Clear();
            }
            foreach (var map in new IDictionary[] { SceneHandles, SceneBuilders, ResourceBuilders, ResourceCache })
            {
                map.Clear();
            }
            ActiveScene = null;
            DontDestroyScene = null;
            Frame = 0;
            Time = 0;
            NextOwner = null;
        }

        // ---- scenes

        public static SceneData NewScene(string name)
        {
            var data = new SceneData { handle = ++s_NextHandle, name = name, loaded = true };
            SceneHandles[data.handle] = data;
            return data;
        }

        public static IEnumerable<GameObject> AllRoots()
        {
            return Scenes.SelectMany(s => s.roots).Concat(DontDestroyScene?.roots ?? new List<GameObject>());
        }

        // The scene a new root object joins: the scene being built, none inside a prefab build, else the active one.
        public static SceneData SceneForNewRoot()
        {
            for (int i = Builds.Count - 1; i >= 0; i--)
            {
                if (Builds[i].prefab) return null;
                if (Builds[i].scene != null) return Builds[i].scene;
            }
            if (ActiveScene == null)
            {
                ActiveScene = NewScene("Untitled");
                Scenes.Add(ActiveScene);
            }
            return ActiveScene;
        }

        public static void MoveToDontDestroy(GameObject go)
        {
            // In this stub, an object that is not a root is left where it is with no message,
            // whereas Unity logs a warning that DontDestroyOnLoad only works for root GameObjects.
            if (go.m_Scene == null || go.transform.parent != null) return;
            if (DontDestroyScene == null) DontDestroyScene = NewScene("DontDestroyOnLoad");
            go.m_Scene.roots.Remove(go);
            go.m_Scene = DontDestroyScene;
            DontDestroyScene.roots.Add(go);
        }

        private static void RunSceneOperations()
        {
            var operations = SceneOperations.ToList();
            SceneOperations.Clear();
            // In this stub, each queued load or unload runs whole during the next Step, and its
            // operation completes at once, whereas in Unity an asynchronous scene load can take
            // several frames.
            foreach (var op in operations)
            {
                if (op.unload)
                {
                    UnloadScene(op.target);
                }
                else
                {
                    if (op.mode == SceneManagement.LoadSceneMode.Single)
                    {
                        Scenes.ToList().ForEach(UnloadScene);
                    }
                    var data = NewScene(op.name);
                    Scenes.Add(data);
                    if (op.mode == SceneManagement.LoadSceneMode.Single || ActiveScene == null) ActiveScene = data;
                    BeginBuild(false, data);
                    try
                    {
                        SceneBuilders[op.name]();
                    }
                    catch (Exception e)
                    {
                        Report(e);
                    }
                    finally
                    {
                        EndBuild();
                    }
                }
                op.operation.Complete();
            }
        }

        private static void UnloadScene(SceneData scene)
        {
            if (!scene.loaded) return;
            scene.roots.ToList().ForEach(DestroyNow);
            scene.loaded = false;
            Scenes.Remove(scene);
            if (ActiveScene == scene) ActiveScene = Scenes.FirstOrDefault();
        }

        // ---- builds

        public static void BeginBuild(bool prefab, SceneData scene = null)
        {
            Builds.Add(new Build { prefab = prefab, scene = scene });
        }

        public static void EndBuild()
        {
            var build = Builds[Builds.Count - 1];
            Builds.RemoveAt(Builds.Count - 1);
            if (build.prefab) return;
            if (Builds.Count > 0)
            {
                Builds[Builds.Count - 1].objects.AddRange(build.objects);
                Builds[Builds.Count - 1].components.AddRange(build.components);
                return;
            }
            build.objects.ForEach(go => go.m_Sleeping = false);
            foreach (var c in build.components.OrderBy(c => ExecutionOrder(c.GetType())))
            {
                if (!c.m_Destroyed && c.gameObject != null && !c.gameObject.m_Sleeping && c.gameObject.activeInHierarchy) Wake(c);
            }
        }

        // ---- life cycle

        public static void ComponentAdded(Component c)
        {
            var go = c.gameObject;
            if (c is Camera camera) Cameras.Add(camera);
            if (Builds.Count > 0)
            {
                Builds[Builds.Count - 1].components.Add(c);
            }
            else if (!go.m_Sleeping && go.activeInHierarchy)
            {
                Wake(c);
            }
        }

        // Awake once, then OnEnable when enabled on an active object.
        public static void Wake(Component c)
        {
            if (c is Transform || c.m_Destroyed) return;
            if (!c.m_Awoken)
            {
                c.m_Awoken = true;
                if (c is MonoBehaviour mb) Behaviours.Add(mb);
                Send(c, "Awake");
            }
            if (!c.m_EnableCalled && !c.m_Destroyed && c.enabledSelf && c.gameObject.activeInHierarchy)
            {
                c.m_EnableCalled = true;
                Send(c, "OnEnable");
            }
        }

        public static void Disable(Component c)
        {
            if (!c.m_EnableCalled) return;
            c.m_EnableCalled = false;
            Send(c, "OnDisable");
        }

        // Runs OnEnable/OnDisable down the tree when the object's activeInHierarchy changed.
        public static void ActiveChanged(GameObject go, bool wasActive)
        {
            if (go.m_Sleeping || go.m_Destroyed) return;
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            if (now) ActivateTree(go);
            else DeactivateTree(go);
        }

        private static void ActivateTree(GameObject go)
        {
            foreach (var c in go.m_Components.ToList())
            {
                if (go.activeInHierarchy) Wake(c);
            }
            foreach (var child in go.transform.Children())
            {
                if (child.gameObject.activeInHierarchy) ActivateTree(child.gameObject);
            }
        }

        private static void DeactivateTree(GameObject go)
        {
            foreach (var c in go.m_Components.ToList())
            {
                Disable(c);
                if (c is MonoBehaviour mb) StopCoroutines(mb);
            }
            foreach (var child in go.transform.Children())
            {
                if (child.gameObject.activeSelf) DeactivateTree(child.gameObject);
            }
        }

        public static bool IsLive(Component c)
        {
            return c.m_Awoken && !c.m_Destroyed && c.enabledSelf && !c.gameObject.m_Sleeping && c.gameObject.activeInHierarchy;
        }

        // ---- destroy

        public static void DestroyNow(Object obj)
        {
            if (obj is null || obj.m_Destroyed) return;
            if (obj is GameObject go)
            {
                var all = new List<GameObject>();
                Collect(go, all);
                all.ForEach(g => g.m_Dying = true);
                all.SelectMany(g => g.m_Components).ToList().ForEach(Disable);
                foreach (var g in all)
                {
                    g.m_Components.ToList().ForEach(DestroyComponent);
                    g.m_Destroyed = true;
                }
                var parent = go.transform.parent;
                if (parent != null) parent.m_Children.Remove(go.transform);
                else go.m_Scene?.roots.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is Transform)
                {
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    return;
                }
                c.m_Dying = true;
                Disable(c);
                DestroyComponent(c);
                c.gameObject?.m_Components.Remove(c);
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        private static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (var child in go.transform.Children())
            {
                Collect(child.gameObject, all);
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed) return;
            if (c is MonoBehaviour mb) StopCoroutines(mb);
            if (c.m_Awoken) Send(c, "OnDestroy");
            c.m_Destroyed = true;
            if (c is MonoBehaviour b) Behaviours.Remove(b);
            if (c is Camera camera) Cameras.Remove(camera);
        }

        private static void FlushDestroys()
        {
            while (PendingDestroy.Count > 0)
            {
                var list = PendingDestroy.ToList();
                PendingDestroy.Clear();
                list.ForEach(DestroyNow);
            }
        }

        // ---- coroutines

        public static void StopCoroutines(MonoBehaviour owner)
        {
            Coroutines.Where(co => co.m_Owner == owner).ToList().ForEach(co => co.Finish());
        }

        // ---- frame

        public static void Step()
        {
            Frame++;
            if (Frame > 1) Time += DeltaTime;
            Input.BeginFrame();
            RunSceneOperations();

            // Only Start, Update and LateUpdate are sent here. Unity's FixedUpdate, OnGUI and
            // physics or rendering callbacks are never called by this stub.
            var behaviours = Behaviours.OrderBy(b => ExecutionOrder(b.GetType())).ToList();
            foreach (var b in behaviours)
            {
                if (!b.m_Started && IsLive(b))
                {
                    b.m_Started = true;
                    Send(b, "Start");
                }
            }
            foreach (var b in behaviours)
            {
                if (b.m_Started && IsLive(b)) Send(b, "Update");
            }
            foreach (var b in behaviours)
            {
                if (b.m_Started && IsLive(b)) Send(b, "LateUpdate");
            }

            // Coroutines resume here, after LateUpdate. In Unity, coroutines that yielded null or
            // WaitForSeconds resume after Update and before LateUpdate, so this stub's LateUpdate
            // sees their changes one frame later.
            foreach (var co in Coroutines.ToList())
            {
                if (co.m_Done) continue;
                if (!co.OwnerAlive) co.Finish();
                else if (co.Ready()) co.Advance();
            }
            foreach (var co in Coroutines.Where(c => !c.m_Done && c.m_Wait is WaitForEndOfFrame).ToList())
            {
                if (co.m_Done) continue;
                co.m_Wait = null;
                co.Advance();
            }
            Coroutines.RemoveAll(c => c.m_Done);

            // Deferred destroys run here, after the end-of-frame coroutines. Unity finishes
            // Destroy before rendering, and so before WaitForEndOfFrame resumes.
            FlushDestroys();
            Input.EndFrame();
        }

        // ---- messages

        public static MethodInfo FindMethod(Type type, string name, int argCount = 0)
        {
            var key = (type, name, argCount);
            if (s_Methods.TryGetValue(key, out var found)) return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == argCount)
                    {
                        found = m;
                        break;
                    }
                }
            }
            s_Methods[key] = found;
            return found;
        }

        // Calls a message method (private too) if the object's type has one; an IEnumerator result runs as a coroutine.
        public static bool Send(Object target, string name, object[] args = null)
        {
            var method = args == null ? null : FindMethod(target.GetType(), name, args.Length);
            bool withArgs = method != null;
            method ??= FindMethod(target.GetType(), name);
            if (method == null) return false;
            try
            {
                var result = method.Invoke(target, withArgs ? args : null);
                if (result is IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException ?? e);
            }
            return true;
        }

        public static int ExecutionOrder(Type type)
        {
            if (!s_Orders.TryGetValue(type, out int order))
            {
                // Only the DefaultExecutionOrder attribute is read here. Unity also applies the
                // project's Script Execution Order settings.
                order = type.GetCustomAttribute<DefaultExecutionOrder>(true)?.order ?? 0;
                s_Orders[type] = order;
            }
            return order;
        }

        // Exceptions from scripts are logged and the frame goes on, as in Unity; they are printed even when logging is off.
        public static void Report(Exception e)
        {
            Console.Error.WriteLine("Exception: " + e);
        }
    }
}
