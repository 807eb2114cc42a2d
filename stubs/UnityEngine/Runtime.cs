// Stand-in for Unity's runtime services that the scripts call: Time, Input (driven by the host's pointer),
// Debug (prints), Application, Screen, Random, Resources and the asynchronous scene load's AsyncOperation.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    /// <summary>One pointer, as a phone's first touch or a mouse: the host sets it before each frame.</summary>
    public static class Input
    {
        static bool s_Held;
        static bool s_Down;
        static bool s_Up;
        static bool s_Touch;

        public static Vector3 mousePosition { get; private set; }
        public static bool touchSupported => true;
        public static int touchCount => s_Held && s_Touch ? 1 : 0;
        public static bool GetMouseButton(int button) => button == 0 && s_Held;
        public static bool GetMouseButtonDown(int button) => button == 0 && s_Down;
        public static bool GetMouseButtonUp(int button) => button == 0 && s_Up;

        /// <summary>The host's pointer for the next frame: where it is, whether it is pressed and whether by a touch.</summary>
        public static void Set(Vector3 position, bool held, bool touch = true)
        {
            mousePosition = position;
            s_Touch = touch;
            s_Down |= held && !s_Held;
            s_Up |= !held && s_Held;
            s_Held = held;
        }

        internal static void EndFrame()
        {
            s_Down = false;
            s_Up = false;
        }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) => Write(message?.ToString() ?? "Null", "", LogType.Log);
        public static void LogError(object message) => Write(message?.ToString() ?? "Null", "", LogType.Error);
        public static void LogException(Exception exception) => Write(exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception);

        static void Write(string message, string stackTrace, LogType type)
        {
            Console.WriteLine(type == LogType.Log ? message : type + ": " + message + (type == LogType.Exception ? "\n" + stackTrace : ""));
            Application.RaiseLog(message, stackTrace, type);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        /// <summary>Every URL opened, in order: the phone's browser is not rebuilt, the URL is logged and kept.</summary>
        public static readonly List<string> openedURLs = new List<string>();

        internal static void RaiseLog(string message, string stackTrace, LogType type) => logMessageReceived?.Invoke(message, stackTrace, type);

        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
            Debug.Log("[OpenURL] " + url);
        }
    }

    /// <summary>A fixed portrait phone screen.</summary>
    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Random
    {
        static readonly System.Random s_Random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => s_Random.Next(minInclusive, maxExclusive);
    }

    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> s_Placeholders = new Dictionary<(string, Type), Object>();

        /// <summary>
        /// The prefab registered under the path; for art (sprites, materials, clips) a blank placeholder named
        /// by its path; null for a null path or a missing prefab.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (path == null)
                return null;
            if (Engine.s_Assets.TryGetValue(path, out var asset))
                return asset as T;
            if (typeof(T) == typeof(GameObject) || typeof(Component).IsAssignableFrom(typeof(T)))
                return null;
            if (!s_Placeholders.TryGetValue((path, typeof(T)), out var placeholder))
            {
                placeholder = (Object)Activator.CreateInstance(typeof(T), true);
                placeholder.name = path;
                s_Placeholders[(path, typeof(T))] = placeholder;
            }
            return (T)placeholder;
        }
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }

    /// <summary>
    /// The Android host is not rebuilt: each static call on a Java class is logged and kept, with its arguments.
    /// </summary>
    public class AndroidJavaClass
    {
        public static readonly List<string> calls = new List<string>();
        readonly string m_ClassName;

        public AndroidJavaClass(string className) => m_ClassName = className;

        public void CallStatic(string methodName, params object[] args)
        {
            string call = m_ClassName + "." + methodName + "(" + string.Join(", ", args) + ")";
            calls.Add(call);
            Debug.Log("[Android] " + call);
        }
    }
}
