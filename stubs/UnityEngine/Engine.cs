// Stand-in for the Unity player's own loop (the engine is not rebuilt here): the scene list, the prefab
// assets, the layers, the live objects and the frame loop that the host program drives with game time.
// Callbacks are found by name as Unity finds them, and an exception from one is logged and the loop goes on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal sealed class Invocation
        {
            public readonly MonoBehaviour Target;
            public readonly string Method;
            public readonly float Time;
            public Invocation(MonoBehaviour target, string method, float time)
            {
                Target = target;
                Method = method;
                Time = time;
            }
        }

        static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();
        internal static readonly Dictionary<string, int> s_Layers = new Dictionary<string, int>();
        internal static readonly List<GameObject> s_Roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Invocation> s_Invokes = new List<Invocation>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool s_BuildingAsset;
        static bool s_BuildingScene;
        static AsyncOperation s_Loading;
        static string s_LoadingScene;

        public static void RegisterScene(string name, Action build) => s_Scenes[name] = build;

        public static void RegisterLayer(string name, int layer) => s_Layers[name] = layer;

        /// <summary>Builds a prefab asset: its objects are in no scene and none of its scripts run.</summary>
        public static void RegisterPrefab(string path, Func<GameObject> build)
        {
            s_BuildingAsset = true;
            try
            {
                s_Assets[path] = build();
            }
            finally
            {
                s_BuildingAsset = false;
            }
        }

        /// <summary>Destroys every object and forgets the pending calls, for a new start in the same process.</summary>
        public static void Reset()
        {
            foreach (var go in s_Roots.ToArray())
                go.DestroyTree();
            s_Roots.Clear();
            s_Behaviours.Clear();
            s_Invokes.Clear();
            s_Coroutines.Clear();
            s_Loading = null;
            DG.Tweening.DOTween.s_Tweens.Clear();
            Time.time = 0;
            Time.frameCount = 0;
            Input.Set(Vector3.zero, false);
        }

        /// <summary>
        /// This destroys the old scene and builds the new one within this call, whereas Unity's
        /// SceneManager.LoadScene finishes loading on the next frame.
        /// </summary>
        internal static void LoadScene(string name)
        {
            if (!s_Scenes.TryGetValue(name, out var build))
                throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            foreach (var go in s_Roots.ToArray())
            {
                if (!go.m_DontDestroyOnLoad)
                    go.DestroyTree();
            }
            s_BuildingScene = true;
            try
            {
                build();
            }
            finally
            {
                s_BuildingScene = false;
            }
            SceneManager.s_ActiveScene = name;
            foreach (var go in s_Roots.ToArray())
                Activate(go);
        }

        internal static AsyncOperation LoadSceneAsync(string name)
        {
            s_Loading = new AsyncOperation();
            s_LoadingScene = name;
            return s_Loading;
        }

        /// <summary>Every object of the loaded scenes, parents first.</summary>
        public static IEnumerable<GameObject> LiveObjects() => s_Roots.ToArray().SelectMany(go => go.Tree());

        /// <summary>Awake (the first time) and OnEnable for the scripts below go that are now active.</summary>
        internal static void Activate(GameObject go)
        {
            if (s_BuildingScene || go.m_IsAsset || !go.activeInHierarchy)
                return;
            foreach (var b in go.GetComponentsInChildren<MonoBehaviour>(true))
            {
                if (IsStillActive(b) && !b.m_Awoken)
                {
                    b.m_Awoken = true;
                    Call(b, "Awake");
                }
                if (IsStillActive(b) && !b.m_Enabled)
                {
                    b.m_Enabled = true;
                    Call(b, "OnEnable");
                }
            }
        }

        /// <summary>OnDisable for the scripts below go that were enabled and are now inactive.</summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (var b in go.GetComponentsInChildren<MonoBehaviour>(true))
                Deactivate(b);
        }

        internal static void Deactivate(Component c)
        {
            if (c is MonoBehaviour b && b.m_Enabled && !IsStillActive(b))
            {
                b.m_Enabled = false;
                Call(b, "OnDisable");
            }
        }

        static bool IsStillActive(MonoBehaviour b) => b.gameObject.activeInHierarchy && !b.m_Destroyed;

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (s_Methods.TryGetValue((type, name), out var found))
                return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
            return s_Methods[(type, name)] = found;
        }

        internal static void Call(MonoBehaviour b, string name)
        {
            MethodInfo m = FindMethod(b.GetType(), name);
            if (m != null && m.GetParameters().Length == 0)
                Call(b, m, null);
        }

        internal static void Call(MonoBehaviour b, MethodInfo m, object[] args)
        {
            try
            {
                m.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        /// <summary>
        /// One frame of dt seconds: Start for scripts that have not started, Update, the Invoke calls and
        /// coroutines that are due, the tweens, and the progress of an asynchronous scene load.
        /// </summary>
        public static void Frame(float dt)
        {
            Time.deltaTime = dt;
            Time.time += dt;
            Time.frameCount++;
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            foreach (var b in s_Behaviours.ToArray())
            {
                if (b.m_Enabled && !b.m_Started && IsStillActive(b))
                {
                    b.m_Started = true;
                    // If Start is declared as returning IEnumerator, it is invoked but its
                    // iterator is never stepped, so its body does not run, unlike Unity, which
                    // runs such a Start as a coroutine.
                    Call(b, "Start");
                }
            }
            // The loop calls only Update, never LateUpdate or FixedUpdate, unlike Unity, which
            // calls both during play.
            foreach (var b in s_Behaviours.ToArray())
            {
                if (b.m_Enabled && b.m_Started && IsStillActive(b))
                    Call(b, "Update");
            }
            foreach (var invocation in s_Invokes.Where(i => i.Time <= Time.time).OrderBy(i => i.Time).ToArray())
            {
                s_Invokes.Remove(invocation);
                if (invocation.Target.m_Destroyed)
                    continue;
                MethodInfo m = FindMethod(invocation.Target.GetType(), invocation.Method);
                if (m == null)
                    Debug.LogError("Trying to Invoke method: " + invocation.Target.GetType().Name + "." + invocation.Method + " couldn't be called.");
                else
                    Call(invocation.Target, m, null);
            }
            foreach (var coroutine in s_Coroutines.ToArray())
            {
                if (!IsStillActive(coroutine.m_Owner))
                    s_Coroutines.Remove(coroutine);
                else if (coroutine.m_LastFrame != Time.frameCount && coroutine.Ready && !coroutine.Step())
                    s_Coroutines.Remove(coroutine);
            }
            DG.Tweening.DOTween.Update(dt);
            if (s_Loading != null)
            {
                if (s_Loading.progress < 0.9f)
                    s_Loading.progress = Math.Min(0.9f, s_Loading.progress + 0.3f);
                else if (s_Loading.allowSceneActivation)
                {
                    AsyncOperation done = s_Loading;
                    s_Loading = null;
                    LoadScene(s_LoadingScene);
                    done.progress = 1f;
                    done.isDone = true;
                }
            }
            Input.EndFrame();
        }
    }
}
