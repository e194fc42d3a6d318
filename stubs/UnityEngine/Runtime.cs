// Stand-in for the Unity engine: its clock, input, console and the frame loop that runs the scripts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        // The upper bound is left out.
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)generator.NextDouble() * (max - min);
        }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        // Holds the key down in the next frame only.
        public static void PressKey(KeyCode key)
        {
            pressed.Add(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key);
        }
    }

    // The console stands in for the screen: each line has the game time in front.
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0,6:0.00} {1}", Time.time, message));
        }
    }

    public static class GUI
    {
        static string shown;

        // Shown again only when its text changes.
        public static void Label(Rect position, string text)
        {
            if (text != shown)
            {
                shown = text;
                Debug.Log(text);
            }
        }
    }

    public static class Application
    {
        public static int targetFrameRate;

        // The scene is replaced at the end of the frame.
        public static void LoadLevel(string name)
        {
            Engine.pendingLevel = name;
        }
    }

    /// <summary>
    /// The engine's frame at 60 frames per second, and its scenes: each one is built by code that
    /// the program registers under the scene's name.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 60;
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string pendingLevel;
        static int frameCount;

        public static IEnumerable<GameObject> ActiveObjects
        {
            get { return objects.Where(o => o.activeSelf && !o.destroyed); }
        }

        // A prefab is kept out of the scene: it never runs, its instances do.
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        public static void Load(string name)
        {
            objects.Clear();
            pendingLevel = null;
            Scenes[name]();
        }

        public static void Step()
        {
            frameCount++;
            Time.time = frameCount * FrameTime;
            Time.deltaTime = FrameTime;
            List<MonoBehaviour> scripts = ActiveObjects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in scripts)
            {
                Call(script, "Update");
            }
            foreach (MonoBehaviour script in scripts)
            {
                Call(script, "OnGUI");
            }
            objects.RemoveAll(o => o.destroyed);
            Input.pressed.Clear();
            if (pendingLevel != null)
            {
                Load(pendingLevel);
            }
        }

        static void Call(MonoBehaviour script, string method)
        {
            MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (info != null)
            {
                info.Invoke(script, null);
            }
        }
    }
}
