// Stand-in for Unity's static services: Time, Input, Screen, Application, Resources and Debug, plus
// the enums and attributes the game uses. Time is virtual; input is what Engine was given.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale = 1;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        static bool[] down = new bool[3], up = new bool[3];
        static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

        internal static void frame(bool[] buttons, bool[] lastButtons, HashSet<KeyCode> keys, HashSet<KeyCode> lastKeys)
        {
            for (int i = 0; i < 3; i++) { down[i] = buttons[i] && !lastButtons[i]; up[i] = !buttons[i] && lastButtons[i]; }
            keysUp = new HashSet<KeyCode>(lastKeys); keysUp.ExceptWith(keys);
        }

        public static Vector3 mousePosition { get { return Engine.mousePosition; } }
        public static bool GetMouseButtonDown(int button) { return down[button]; }
        public static bool GetMouseButtonUp(int button) { return up[button]; }
        public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
        public static int touchCount { get { return Engine.touches.Count; } }
        public static Touch GetTouch(int index) { return Engine.touches[index]; }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed values that code may overwrite. Unity reports the real screen or window
        /// size.
        /// </summary>
        public static int width = 1024;
        public static int height = 768;
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        static string dataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "unity-data");
        public static string persistentDataPath
        {
            get { System.IO.Directory.CreateDirectory(dataPath); return dataPath; }
            // This setter does not exist in Unity, where persistentDataPath is read-only.
            set { dataPath = value; }
        }
        public static void LoadLevel(string name) { Engine.loadLevel(name); }
        public static void LoadLevel(int index) { Engine.loadLevel(Engine.sceneName(index)); }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Engine.resource(path); }
        public static Object Load(string path, Type type)
        {
            Object o = Engine.resource(path);
            return type.IsInstanceOfType(o) ? o : null;
        }
        /// <summary>
        /// Empty body: nothing is released here. Unity unloads unreferenced assets and returns an
        /// AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow,
        RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public enum Space { World, Self }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
