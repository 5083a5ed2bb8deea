// Stand-in for the Unity engine's runtime: the frame loop, time, screen, input, saved settings and
// scene loading, with only the members the game's scripts use. Not the engine: a plain replacement
// that lets the scripts run; the host (the example and the tests) drives it through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>The frame loop and the scene, for the host to drive.</summary>
    public static class Engine
    {
        /// <summary>Seconds of game time in one frame at timeScale 1; the host may change it, as a device's frame rate varies.</summary>
        public static float FrameLength = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<string> sceneNames = new List<string>();
        static readonly Dictionary<string, Action> loaders = new Dictionary<string, Action>();
        static readonly List<(IEnumerator body, double at)> routines = new List<(IEnumerator, double)>();
        internal static string pending;

        /// <summary>Names a scene, in build order, and the loader that builds it.</summary>
        public static void AddScene(string name, Action build)
        {
            if (!sceneNames.Contains(name)) sceneNames.Add(name);
            loaders[name] = build;
        }

        internal static string SceneName(int index) => index >= 0 && index < sceneNames.Count ? sceneNames[index] : "";

        /// <summary>
        /// One frame: OnEnable for behaviours that have come to run (one switched on by a script is
        /// told at once), Start for those that have not started, Update, the coroutines whose wait
        /// is over, OnGUI; then time moves on, the frame's input is cleared, and a level asked for is
        /// loaded.
        /// </summary>
        public static void Step()
        {
            LoadPending();
            var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours) b.Switched();
            foreach (var b in behaviours)
                if (b.runs && !b.started) { b.started = true; b.start?.Invoke(); }
            foreach (var b in behaviours) if (b.runs && b.started) b.update?.Invoke();
            foreach (var routine in routines.ToList())
                if (Time.now >= routine.at) { routines.Remove(routine); Run(routine.body); }
            foreach (var b in behaviours) if (b.runs && b.started) b.onGUI?.Invoke();
            Time.now += FrameLength * Time.timeScale;
            Input.Clear();
            LoadPending();
        }

        internal static void Run(IEnumerator body)
        {
            if (body.MoveNext()) routines.Add((body, Time.now + ((body.Current as WaitForSeconds)?.seconds ?? 0f)));
        }

        static void LoadPending()
        {
            if (pending == null) return;
            string name = pending;
            pending = null;
            objects.Clear();
            routines.Clear();
            Application.loadedLevel = sceneNames.IndexOf(name);
            Application.loadedLevelName = name;
            if (loaders.TryGetValue(name, out var build)) build();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        /// <summary>Waits in scaled time: a wait does not end while timeScale is 0.</summary>
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        internal static double now;

        public static float timeScale = 1f;
        public static float time => (float)now;

        /// <summary>This frame's scaled length.</summary>
        public static float deltaTime => Engine.FrameLength * timeScale;
    }

    public static class Screen
    {
        public static int width = 960;
        public static int height = 640;
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static int loadedLevel { get; internal set; } = -1;
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>Empties the scene at the end of the frame and builds the scene asked for.</summary>
        public static void LoadLevel(int index) => Engine.pending = Engine.SceneName(index);
        public static void LoadLevel(string name) => Engine.pending = name;
    }

    /// <summary>Saved settings, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> saved = new Dictionary<string, int>();

        public static int GetInt(string key) => saved.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => saved[key] = value;
        public static bool HasKey(string key) => saved.ContainsKey(key);
        public static void DeleteAll() => saved.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        /// <summary>Draws nothing: there is no renderer.</summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public enum KeyCode { None, Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>Input of the current frame, set by the host before a step and cleared after it.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];
        public static bool mouseDown, mouseHeld, mouseUp;
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        internal static void Clear()
        {
            touches = new Touch[0];
            mouseDown = mouseHeld = mouseUp = false;
            keysDown.Clear();
        }
    }
}
