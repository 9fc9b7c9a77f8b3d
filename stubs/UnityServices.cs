// Stand-in for the Unity engine's services (UnityEngine, UnityEngine.SceneManagement): Application and
// SceneManager load scenes through the builders registered with Frame.Scene, Resources returns what
// Frame.Resource registered, PlayerPrefs is real storage in a file under persistentDataPath, Input is
// the keyboard/mouse device state the driver sets, and Screen, Cursor, QualitySettings and GUI hold state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; } = "";
        public static bool isLoadingLevel => Frame.pendingLoad.HasValue;
        /// <summary>UNITY_PERSISTENT_DATA_PATH points it elsewhere (the tests use a temporary folder).</summary>
        public static string persistentDataPath
        {
            get
            {
                var p = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "brawler");
                Directory.CreateDirectory(p);
                return p;
            }
        }
        /// <summary>There is no browser here.</summary>
        public static void OpenURL(string url) { }
        public static void LoadLevel(int index) => Frame.pendingLoad = index;
        public static void LoadLevel(string name) => LoadLevel(Index(name));
        public static AsyncOperation LoadLevelAsync(int index) { LoadLevel(index); return new AsyncOperation { scene = index }; }
        public static AsyncOperation LoadLevelAsync(string name) => LoadLevelAsync(Index(name));
        /// <summary>
        /// An unknown name throws here; Unity instead logs an error and loads nothing.
        /// </summary>
        internal static int Index(string name) =>
            Frame.sceneNames.TryGetValue(name, out var i) ? i : throw new ArgumentException("Scene '" + name + "' is not in the build settings.");
    }

    public static class Resources
    {
        public static Object Load(string path) => Frame.resources.TryGetValue(path, out var o) ? o : null;
    }

    /// <summary>Stored as "key\ttype\tvalue" lines in persistentDataPath/PlayerPrefs.txt.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string loadedFrom;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null && loadedFrom == FilePath) return values;
                values = new Dictionary<string, object>();
                loadedFrom = FilePath;
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        var p = line.Split('\t');
                        if (p.Length < 3) continue;
                        string v = string.Join("\t", p.Skip(2));
                        values[p[0]] = p[1] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
                            : p[1] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
                    }
                return values;
            }
        }

        /// <summary>
        /// Every SetInt or SetFloat rewrites the whole file at once, whereas Unity keeps changes in
        /// memory until PlayerPrefs.Save is called or the application quits.
        /// </summary>
        static void Set(string key, object value) { Values[key] = value; Save(); }
        public static void Save() =>
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t"
                + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
    }

    /// <summary>The keyboard and mouse: the example or a test presses keys, the scripts read them.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; set; }

        /// <summary>Presses or releases a key; GetKeyDown/GetKeyUp see it during the next frame.</summary>
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && held.Add(key)) down.Add(key);
            if (!pressed && held.Remove(key)) up.Add(key);
        }
        internal static void EndFrame() { down.Clear(); up.Clear(); GUI.clicked = null; }
        internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); GUI.clicked = null; }
        internal static IEnumerable<KeyCode> Held => held;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        /// <summary>The mouse does not move here.</summary>
        public static float GetAxis(string name) => 0f;
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha1 = 49, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8,
        A = 97, D = 100, E, F, G, H, K = 107, Q = 113, R, S, W = 119, Y = 121,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadEnter = 271,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        LeftShift = 304,
    }

    public static class Screen
    {
        /// <summary>
        /// Settable here and fixed unless set, unlike Unity, where Screen.width and Screen.height
        /// are read-only and report the real window size.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public enum CursorLockMode { None, Locked }
    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
    }

    public static class QualitySettings
    {
        public static float lodBias { get; set; } = 5f;
    }

    public static class GUI
    {
        internal static int? clicked;
        /// <summary>Clicks button <paramref name="index"/> of the selection grid: the grid drawn during the next frame returns it.</summary>
        public static void Click(int index) => clicked = index;
        /// <summary>
        /// Draws nothing and ignores position and xCount; the choice changes only through
        /// GUI.Click, while Unity returns the cell the user clicks in the drawn grid.
        /// </summary>
        public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount) =>
            clicked is int i && i < texts.Length ? i : selected;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int index) => Application.LoadLevel(index);
    }
}
