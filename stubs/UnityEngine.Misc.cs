// Stand-in for the Unity engine (math types, Time, Input, Screen, Application, PlayerPrefs, Resources, assets, attributes, enums).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;

namespace UnityEngine {
    public struct Vector2 {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0f, 0f); } }
        public static Vector2 one { get { return new Vector2(1f, 1f); } }
        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y) { this.x = x; this.y = y; z = 0f; }
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
        public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public struct Color {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1f, 1f, 1f); } }
    }

    public static class ColorUtility {
        public static string ToHtmlStringRGBA(Color color) { return B(color.r) + B(color.g) + B(color.b) + B(color.a); }
        static string B(float v) { return Mathf.RoundToInt(Mathf.Clamp01(v) * 255f).ToString("X2"); }
    }

    public struct Bounds {
        public Bounds(Vector3 center, Vector3 size) : this() { this.center = center; this.size = size; }
        public Vector3 center { get; set; }
        public Vector3 size { get; set; }
        public Vector3 extents { get { return size * 0.5f; } }
        public Vector3 min { get { return center - extents; } }
    }

    public struct Rect {
        /// <summary>
        /// Unlike Unity's Rect, which keeps its position, this stub ignores x and y and stores only
        /// the width and height.
        /// </summary>
        public Rect(float x, float y, float width, float height) : this() { this.width = width; this.height = height; }
        public float width { get; set; }
        public float height { get; set; }
        public Vector2 size { get { return new Vector2(width, height); } }
    }

    public static class Mathf {
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static int Min(int a, int b) { return a < b ? a : b; }
        public static float Max(float a, float b) { return a > b ? a : b; }
        public static int Max(int a, int b) { return a > b ? a : b; }
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
        public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }
        public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
    }

    public static class Random {
        static System.Random s_random = new System.Random();
        public static float Range(float minInclusive, float maxInclusive) { return minInclusive + (float)s_random.NextDouble() * (maxInclusive - minInclusive); }
        /// <summary>
        /// Unlike Unity, this stub returns minInclusive whenever maxExclusive is not greater than
        /// it.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive) { return maxExclusive <= minInclusive ? minInclusive : s_random.Next(minInclusive, maxExclusive); }
    }

    public static class Debug {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void LogException(Exception exception) { Console.Error.WriteLine(exception); }
    }

    public static class Time {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
    }

    public static class Screen {
        /// <summary>
        /// These are fixed portrait defaults that only the host can change, while Unity reports the
        /// real display size.
        /// </summary>
        public static int width { get; internal set; } = 720;
        public static int height { get; internal set; } = 1280;
    }

    public static class Input {
        internal static bool s_mouse;
        internal static List<KeyCode> s_keys = new List<KeyCode>();
        /// <summary>
        /// Only button 0 can read as pressed here, unlike Unity, which also reports the right and
        /// middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_mouse; }
        public static bool GetKeyDown(KeyCode key) { return s_keys.Contains(key); }
    }

    public static class Application {
        /// <summary>
        /// This stub always reports Android, while Unity reports the platform it is actually
        /// running on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static SystemLanguage systemLanguage { get { return EngineHost.SystemLanguage; } }
        public static NetworkReachability internetReachability {
            get {
                foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces())
                    if (n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback) return NetworkReachability.ReachableViaLocalAreaNetwork;
                return NetworkReachability.NotReachable;
            }
        }
        public static string persistentDataPath {
            get {
                string p = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Directory.GetCurrentDirectory(), "GameData");
                Directory.CreateDirectory(p);
                return p;
            }
        }
        public static void Quit() { EngineHost.QuitRequested = true; }
    }

    public static class PlayerPrefs {
        internal static string s_folder;
        static Dictionary<string, string> s_values;
        static Dictionary<string, string> Values {
            get {
                string dir = Application.persistentDataPath;
                if (s_folder == dir) return s_values;
                s_folder = dir;
                s_values = new Dictionary<string, string>();
                string file = Path.Combine(dir, "PlayerPrefs.txt");
                if (File.Exists(file))
                    foreach (string l in File.ReadAllLines(file)) {
                        int i = l.IndexOf('\t');
                        if (i > 0) s_values[Regex.Unescape(l.Substring(0, i))] = Regex.Unescape(l.Substring(i + 1));
                    }
                return s_values;
            }
        }
        static string Get(string key, char type) { string v; return Values.TryGetValue(key, out v) && v[0] == type ? v.Substring(1) : null; }
        /// <summary>
        /// Every set call rewrites the whole file at once, unlike Unity, which holds changes in
        /// memory until Save or quit.
        /// </summary>
        static void Set(string key, string v) { Values[key] = v; Save(); }
        static string Esc(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        public static int GetInt(string key, int defaultValue = 0) { string v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
        public static void SetInt(string key, int value) { Set(key, "i" + value.ToString(CultureInfo.InvariantCulture)); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, 's') ?? defaultValue; }
        public static void SetString(string key, string value) { Set(key, "s" + value); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void Save() {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> p in Values) lines.Add(Esc(p.Key) + "\t" + Esc(p.Value));
            File.WriteAllLines(Path.Combine(s_folder, "PlayerPrefs.txt"), lines);
        }
    }

    public static class Resources {
        public static Object Load(string path) { return Load<Object>(path); }
        public static T Load<T>(string path) where T : Object {
            Object p;
            if (EngineHost.s_prefabs.TryGetValue(path, out p)) {
                GameObject g = p as GameObject;
                return p is T ? (T)p : g == null ? null : g.GetComponent<T>();
            }
            string full = Path.Combine(AppContext.BaseDirectory, "Resources", path), dir = Path.GetDirectoryName(full), n = Path.GetFileName(full);
            if (!Directory.Exists(dir)) return null;
            string[] files = Directory.GetFiles(dir, n + ".*");
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string f in files) {
                T o = Path.GetFileNameWithoutExtension(f) == n ? Make(f) as T : null;
                if (o != null) return o;
            }
            return null;
        }
        static Object Make(string f) {
            string n = Path.GetFileNameWithoutExtension(f);
            switch (Path.GetExtension(f).ToLowerInvariant()) {
            case ".txt": case ".csv": case ".json": case ".bytes":
                return new TextAsset(File.ReadAllText(f)) { name = n };
            case ".png":
                byte[] h = File.ReadAllBytes(f);
                return new Sprite(n, h[16] << 24 | h[17] << 16 | h[18] << 8 | h[19], h[20] << 24 | h[21] << 16 | h[22] << 8 | h[23]);
            case ".wav":
                return new AudioClip(n);
            }
            return null;
        }
    }

    public class TextAsset : Object {
        internal TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }

    public sealed class AudioClip : Object {
        public AudioClip(string name) { this.name = name; }
    }

    public sealed class Sprite : Object {
        public Sprite(string name, float width, float height, float pixelsPerUnit = 100f) { this.name = name; rect = new Rect(0f, 0f, width, height); this.pixelsPerUnit = pixelsPerUnit; }
        public Rect rect { get; private set; }
        public float pixelsPerUnit { get; private set; }
        /// <summary>
        /// This stub always centres the bounds at zero, while Unity's sprite bounds move with the
        /// sprite's pivot.
        /// </summary>
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f)); } }
    }

    public sealed class WaitForSeconds {
        internal float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    public sealed class Ping {
        /// <summary>
        /// The address is ignored here, unlike Unity's Ping, which starts pinging it.
        /// </summary>
        public Ping(string address) { }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }

    public enum HideFlags { HideAndDontSave = 61 }
    public enum RuntimePlatform { Android = 11 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum TextAnchor { MiddleCenter, MiddleRight }
    public enum KeyCode { None = 0, Escape = 27 }
    public enum SystemLanguage { English = 10, Japanese = 22, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
}
