// Stand-in for the Unity engine (UnityEngine): Time, Debug, Application (scene loading), Screen,
// Resources, Input (set by the host) and PlayerPrefs (saved to the file named by PLAYERPREFS_FILE).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static float deltaTimeField;
        internal static bool inFixedStep;
        public static float time { get; internal set; }
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : deltaTimeField; } }
        public static float unscaledDeltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
        public static int frameCount { get; internal set; }

        internal static void ResetClock()
        {
            time = unscaledTime = timeSinceLevelLoad = deltaTimeField = unscaledDeltaTime = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogException(Exception e) { Console.WriteLine("Exception: " + e); }
        /// <summary>
        /// Both DrawLine overloads do nothing here, while Unity draws the line in the Scene view
        /// for debugging.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static int loadedLevel { get; internal set; }
        /// <summary>
        /// Unity gives a per-platform data folder, but here it is the folder that holds the
        /// PlayerPrefs file.
        /// </summary>
        public static string persistentDataPath
        {
            get { return Path.GetDirectoryName(Path.GetFullPath(PlayerPrefs.FilePath)); }
        }
        public static void LoadLevel(string name) { Engine.RequestScene(name); }
        public static void LoadLevel(int index)
        {
            if (index >= 0 && index < Engine.sceneOrder.Count) Engine.RequestScene(Engine.sceneOrder[index]);
            else Debug.LogError("Scene with build index " + index + " couldn't be loaded.");
        }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestScene(name); }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed numbers here, while Unity reports the real screen or window size in
        /// pixels.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registry = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            Object found;
            return registry.TryGetValue(path, out found) ? found : null;
        }
        public static Object Load(string path, Type type)
        {
            Object found = Load(path);
            GameObject go = found as GameObject;
            if (go != null && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
            return type.IsInstanceOfType(found) ? found : null;
        }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
    }

    public enum KeyCode
    {
        None, Space, Return, Escape, Tab, Backspace,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        UpArrow, DownArrow, LeftArrow, RightArrow, LeftShift, RightShift, LeftControl, RightControl,
        Mouse0, Mouse1
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    // Key, mouse and touch state for this frame, set by the host; "down" and "up" last one frame.
    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        internal static Touch[] touchList = new Touch[0];
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        // "Fire1" is the left Ctrl key or the left mouse button, as in Unity's default input buttons.
        public static bool GetButton(string buttonName) { return buttonName == "Fire1" && (held.Contains(KeyCode.LeftControl) || held.Contains(KeyCode.Mouse0)); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return down.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return up.Contains(KeyCode.Mouse0 + button); }
        public static Touch[] touches { get { return touchList.ToArray(); } }

        // "Horizontal" and "Vertical" come from the arrow keys and WASD, as Unity's default axes do.
        public static float GetAxis(string axisName)
        {
            // Each key gives 0 or 1 at once, while Unity smooths keyboard axes over a few frames;
            // a name other than these two gives 0 here, where Unity throws an ArgumentException
            // for an axis that is not set up.
            if (axisName == "Horizontal") return Axis(KeyCode.RightArrow, KeyCode.D) - Axis(KeyCode.LeftArrow, KeyCode.A);
            if (axisName == "Vertical") return Axis(KeyCode.UpArrow, KeyCode.W) - Axis(KeyCode.DownArrow, KeyCode.S);
            return 0f;
        }
        static float Axis(KeyCode a, KeyCode b) { return held.Contains(a) || held.Contains(b) ? 1f : 0f; }

        internal static void Press(KeyCode key) { if (held.Add(key)) down.Add(key); }
        internal static void Release(KeyCode key) { if (held.Remove(key)) up.Add(key); }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        internal static void Reset()
        {
            held.Clear();
            EndFrame();
            touchList = new Touch[0];
            mousePosition = Vector3.zero;
        }
    }

    // Saved progress, kept in a plain file so it survives a restart, as on a phone.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        internal static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "stickman-game", "PlayerPrefs.txt");
                return path;
            }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
                return values;
            }
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            // Each Set writes the whole file at once, while Unity keeps changes in memory until
            // Save is called or the application quits.
            Save();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
        }

        // Forgets what was read, so the next call reads the file again (a new run of the game).
        internal static void Reload() { values = null; }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            string v;
            int i;
            return Values.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue;
        }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue)
        {
            string v;
            float f;
            return Values.TryGetValue(key, out v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f) ? f : defaultValue;
        }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            string v;
            return Values.TryGetValue(key, out v) ? v : defaultValue;
        }
        /// <summary>
        /// Newlines become spaces so that a value stays on its one line of the file; Unity stores
        /// them unchanged.
        /// </summary>
        public static void SetString(string key, string value) { Set(key, value.Replace("\n", " ")); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }
}

namespace UnityEngine.SceneManagement
{
    // The scripts import this namespace and use nothing from it.
    internal static class SceneManagementPlaceholder { }
}

namespace UnityEngine.Networking
{
    // The scripts import this namespace and use nothing from it.
    internal static class NetworkingPlaceholder { }
}
