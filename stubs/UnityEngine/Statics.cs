// Stand-in for Unity's static services (the engine is not rebuilt): Time, Input, Application,
// Screen, PlayerPrefs, Random, Mathf, Debug and Resources.
// Settings: PLAYERPREFS names the PlayerPrefs file (PlayerPrefs.txt in the working folder if
// unset); LANG gives Application.systemLanguage (ko... Korean, ja... Japanese, else English).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;

        public static float deltaTime { get; internal set; }

        public static float time
        {
            get { return (float)now; }
        }

        public static float timeScale { get; set; } = 1f;
    }

    /// <summary>
    /// What the host presses holds for the next frame only; a tap is down that frame and up the
    /// next.
    /// </summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static bool tapped, mouseDown, mouseUp;

        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        public static void Tap()
        {
            tapped = true;
        }

        internal static void NextFrame()
        {
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
            mouseUp = mouseDown;
            mouseDown = tapped;
            tapped = false;
        }

        public static bool GetKey(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && mouseUp;
        }
    }

    public static class Application
    {
        /// <summary>
        /// The game is built for Android, so its back-key handlers run.
        /// </summary>
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.Android; }
        }

        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                return lang.StartsWith("ko") ? SystemLanguage.Korean
                    : lang.StartsWith("ja") ? SystemLanguage.Japanese : SystemLanguage.English;
            }
        }

        /// <summary>
        /// The scene is loaded at the end of the frame.
        /// </summary>
        public static void LoadLevel(int index)
        {
            Engine.pendingLevel = index;
        }

        public static void LoadLevel(string name)
        {
            Engine.pendingLevel = name;
        }

        public static void Quit()
        {
            Engine.Quitting = true;
        }
    }

    public static class Screen
    {
        public static int width
        {
            get { return 720; }
        }

        public static int height
        {
            get { return 1280; }
        }
    }

    /// <summary>
    /// Kept in a plain file, one "key value" a line, written on every change.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> prefs = new Dictionary<string, string>();
        static string loadedFrom;

        public static string path
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; }
        }

        static Dictionary<string, string> Prefs()
        {
            if (loadedFrom != path)
            {
                loadedFrom = path;
                prefs.Clear();
                if (File.Exists(path))
                {
                    foreach (string line in File.ReadAllLines(path))
                    {
                        int space = line.LastIndexOf(' ');
                        prefs[line.Substring(0, space)] = line.Substring(space + 1);
                    }
                }
            }
            return prefs;
        }

        static void Set(string key, string value)
        {
            Prefs()[key] = value;
            File.WriteAllLines(path, prefs.Select(p => p.Key + " " + p.Value));
        }

        public static int GetInt(string key)
        {
            Prefs().TryGetValue(key, out string value);
            int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int result);
            return result;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static float GetFloat(string key)
        {
            Prefs().TryGetValue(key, out string value);
            float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float result);
            return result;
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void DeleteAll()
        {
            Prefs().Clear();
            File.WriteAllLines(path, new string[0]);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>
        /// The maximum is excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Mathf
    {
        public static float Floor(float f)
        {
            return (float)Math.Floor(f);
        }

        public static float Round(float f)
        {
            return (float)Math.Round(f);
        }

        public static float Pow(float f, float p)
        {
            return (float)Math.Pow(f, p);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }

        /// <summary>
        /// Pauses the editor in Unity; there is no editor here.
        /// </summary>
        public static void Break()
        {
        }
    }

    /// <summary>
    /// Loads from the Resources folder beside the binaries: .xml and .txt as a TextAsset, .png as a
    /// Sprite named after its file; null when absent.
    /// </summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(file + ".png"))
            {
                return new Sprite { name = Path.GetFileName(path) };
            }
            string text = new[] { ".xml", ".txt" }.Select(e => file + e).FirstOrDefault(File.Exists);
            return text == null ? null : new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(text) };
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }

        public static void UnloadUnusedAssets()
        {
        }
    }
}
