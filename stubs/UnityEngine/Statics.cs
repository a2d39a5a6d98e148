// Stand-in for Unity (not the engine): time, input, saved preferences, scenes, screen and log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode
    {
        None, Space, UpArrow, DownArrow, LeftArrow, RightArrow,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        LeftShift, LeftControl, LeftAlt, Mouse0, Mouse1, Mouse2
    }

    /// <summary>Keys that the host presses and releases, read through Unity's default axes and buttons.</summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();

        static readonly Dictionary<string, KeyCode[]> buttons = new Dictionary<string, KeyCode[]>
        {
            { "Fire1", new[] { KeyCode.LeftControl, KeyCode.Mouse0 } },
            { "Fire2", new[] { KeyCode.LeftAlt, KeyCode.Mouse1 } },
            { "Fire3", new[] { KeyCode.LeftShift, KeyCode.Mouse2 } },
            { "Jump", new[] { KeyCode.Space } },
        };

        /// <summary>Keys changed since the last frame take effect for this frame.</summary>
        internal static void BeginFrame()
        {
            down.Clear();
            up.Clear();
            foreach (KeyCode k in pressed) if (held.Add(k)) down.Add(k);
            foreach (KeyCode k in released) if (held.Remove(k) || down.Contains(k)) up.Add(k);
            pressed.Clear();
            released.Clear();
        }

        internal static void Clear()
        {
            held.Clear(); down.Clear(); up.Clear(); pressed.Clear(); released.Clear();
        }

        static KeyCode Named(string name)
        {
            switch (name)
            {
                case "right": return KeyCode.RightArrow;
                case "left": return KeyCode.LeftArrow;
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "space": return KeyCode.Space;
            }
            // An unrecognised name gives KeyCode.None, so GetKey and GetKeyDown return false;
            // Unity throws an ArgumentException for an unknown key name.
            return Enum.TryParse(name, true, out KeyCode key) ? key : KeyCode.None;
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKey(string name) => GetKey(Named(name));
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyDown(string name) => GetKeyDown(Named(name));
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetButtonDown(string buttonName) => buttons[buttonName].Any(down.Contains);
        public static bool GetButtonUp(string buttonName) => buttons[buttonName].Any(up.Contains);

        /// <summary>
        /// Horizontal and Vertical jump straight to -1, 0 or 1 from the held keys; Unity's default
        /// axes ease toward those values over several frames.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal": return Pair(KeyCode.RightArrow, KeyCode.D) - Pair(KeyCode.LeftArrow, KeyCode.A);
                case "Vertical": return Pair(KeyCode.UpArrow, KeyCode.W) - Pair(KeyCode.DownArrow, KeyCode.S);
            }
            return buttons[axisName].Any(held.Contains) ? 1f : 0f;
        }

        static float Pair(KeyCode a, KeyCode b) => held.Contains(a) || held.Contains(b) ? 1f : 0f;
    }

    /// <summary>Kept in a file, so a later run of the program reads them back.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".playerprefs");

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(path))
                    {
                        foreach (string line in File.ReadAllLines(path))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                        }
                    }
                }
                return values;
            }
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            // Each change rewrites the whole file at once; Unity keeps changes in memory until
            // PlayerPrefs.Save is called or the application quits.
            File.WriteAllLines(path, values.Select(kv => kv.Key + "\t" + kv.Value));
        }

        /// <summary>Forgets what was read, as a new run of the program would.</summary>
        internal static void Reload() => values = null;

        public static int GetInt(string key) => Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0;
        public static void SetInt(string key, int value) => Set(key, value.ToString());
        public static string GetString(string key) => Values.TryGetValue(key, out string v) ? v : "";
        public static void SetString(string key, string value) => Set(key, value);

        public static void DeleteAll()
        {
            values = new Dictionary<string, string>();
            File.Delete(path);
        }
    }

    public static class Application
    {
        /// <summary>Acts at the end of the frame.</summary>
        public static void LoadLevel(string name) => Host.pendingScene = name;

        public static string loadedLevelName => SceneManagement.SceneManager.GetActiveScene().name;

        /// <summary>Recorded and logged; no browser is opened.</summary>
        public static void OpenURL(string url)
        {
            Host.openedURLs.Add(url);
            Debug.Log("OpenURL " + url);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 720 with a setter; Unity's Screen.height is read-only and reports the real
        /// window height.
        /// </summary>
        public static int height { get; set; } = 720;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.log.Add(message?.ToString());
            Console.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            Host.errors.Add(exception);
            Console.Error.WriteLine(exception);
        }

        /// <summary>
        /// Draws nothing; Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static string activeScene = "";

        public static Scene GetActiveScene() => new Scene { name = activeScene };

        /// <summary>Raised after a load, so that the host builds that scene's objects.</summary>
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        internal static void Loaded(string name)
        {
            activeScene = name;
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        }

        internal static void Reset(string name)
        {
            activeScene = name;
            sceneLoaded = null;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
