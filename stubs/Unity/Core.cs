// Stand-in for UnityEngine's value types and services (Unity can't run here): vectors, time, input, prefs, audio, resources, platform.
// The platform is the phone's Android player, whose Java calls (AndroidJavaObject) are printed.
using System;
using System.Globalization;
using System.IO;
using LitJson;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 one => new Vector3(1, 1, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }

    public struct Quaternion
    {
        /// <summary>
        /// Only the Euler angles given are stored and returned unchanged, with no wrapping into 0
        /// to 360 and none of the x, y, z, w components or rotation maths of Unity's Quaternion.
        /// </summary>
        private Vector3 euler;

        public static Quaternion identity => new Quaternion();

        public Vector3 eulerAngles => euler;

        public static Quaternion Euler(float x, float y, float z) => Euler(new Vector3(x, y, z));

        public static Quaternion Euler(Vector3 e) => new Quaternion { euler = e };
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1);
    }

    public static class Time
    {
        internal static double now;

        public static float deltaTime { get; internal set; }

        public static float time => (float)now;

        public static int frameCount { get; internal set; }
    }

    public static class Random
    {
        private static System.Random rng = new System.Random();

        public static void InitState(int seed) => rng = new System.Random(seed);

        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);

        /// <summary>
        /// The result lies in [min, max) here, while Unity's float Range can also return max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 720 by 1280 instead of being read from the display as in Unity.
        /// </summary>
        public static int width => 720;

        public static int height => 1280;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("[Handheld] vibrate");
    }

    public enum RuntimePlatform { WindowsEditor, IPhonePlayer, Android, LinuxEditor }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }

    public static class Application
    {
        private static string dataDir;

        public static RuntimePlatform platform => RuntimePlatform.Android;

        public static bool isEditor => false;

        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>
        /// Only Chinese or English is reported, taken from the LANG environment variable instead of
        /// the device setting.
        /// </summary>
        public static SystemLanguage systemLanguage => (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("zh") ? SystemLanguage.Chinese : SystemLanguage.English;

        /// <summary>
        /// Settable here, unlike Unity's read-only property, so the saves folder can be redirected;
        /// PlayerPrefs reloads when it changes.
        /// </summary>
        public static string persistentDataPath
        {
            get { return dataDir ?? Path.Combine(Directory.GetCurrentDirectory(), "Saves"); }
            set { dataDir = value; }
        }

        public static string dataPath => Assets.Root;

        public static void OpenURL(string url) => Console.WriteLine("[Application] open " + url);

        public static void Quit() => Console.WriteLine("[Application] quit");
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                // A random GUID kept in PlayerPrefs, so DeleteAll replaces it, while Unity reads
                // an identifier from the device.
                string id = PlayerPrefs.GetString("SystemInfo.deviceUniqueIdentifier");
                if (id == "")
                {
                    PlayerPrefs.SetString("SystemInfo.deviceUniqueIdentifier", id = Guid.NewGuid().ToString("N"));
                }
                return id;
            }
        }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// LitJson's rules apply, so public properties are written too, which Unity's JsonUtility
        /// ignores.
        /// </summary>
        public static string ToJson(object obj) => JsonMapper.ToJson(obj);

        public static T FromJson<T>(string json) => JsonMapper.ToObject<T>(json);
    }

    public static class PlayerPrefs
    {
        private static JsonData data;
        private static string file;

        private static JsonData Data
        {
            get
            {
                string f = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (data == null || f != file)
                {
                    file = f;
                    data = File.Exists(f) ? JsonMapper.ToObject(File.ReadAllText(f)) : Empty();
                }
                return data;
            }
        }

        private static JsonData Empty()
        {
            JsonData d = new JsonData();
            d.SetJsonType(JsonType.Object);
            return d;
        }

        private static JsonData Get(string key) => Data.ContainsKey(key) ? Data[key] : null;

        public static bool HasKey(string key) => Data.ContainsKey(key);

        public static int GetInt(string key, int defaultValue = 0) => Get(key) is JsonData v && v.IsInt ? (int)v : defaultValue;

        public static float GetFloat(string key, float defaultValue = 0)
        {
            JsonData v = Get(key);
            return v == null ? defaultValue : v.IsDouble ? (float)(double)v : v.IsInt ? (int)v : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "") => Get(key) is JsonData v && v.IsString ? (string)v : defaultValue;

        public static void SetInt(string key, int value) => Set(key, new JsonData(value));

        public static void SetFloat(string key, float value) => Set(key, new JsonData((double)value));

        public static void SetString(string key, string value) => Set(key, new JsonData(value));

        private static void Set(string key, JsonData value)
        {
            // Every set writes the file at once, while Unity keeps changes in memory until Save or
            // quit.
            Data[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            _ = Data;
            data = Empty();
            Save();
        }

        public static void Save()
        {
            JsonData d = Data;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(file, d.ToJson());
        }
    }

    public class AudioClip : Object
    {
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true until Stop because no clip ever ends here; in Unity it turns
            // false when a non-looping clip finishes.
            isPlaying = clip != null;
            Console.WriteLine("[Audio] play " + (clip == null ? "nothing" : clip.name) + (loop ? " (loop)" : ""));
        }

        public void Stop() => isPlaying = false;
    }

    public static class Resources
    {
        public static Object Load(string path) => Assets.Load(path);

        public static T Load<T>(string path) where T : Object => Load(path) as T;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None = 0, Escape = 27 }

    public struct Touch
    {
        public Vector2 position { get; set; }

        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static Touch[] next = new Touch[0], now = new Touch[0];
        internal static KeyCode nextKey, key;

        public static int touchCount => now.Length;

        public static Touch[] touches => (Touch[])now.Clone();

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode k) => k != KeyCode.None && k == key;
    }

    public class AndroidJavaObject
    {
        private readonly string name;

        public AndroidJavaObject(string className, params object[] args)
        {
            name = className;
        }

        public void Call(string methodName, params object[] args) => Print(methodName, args);

        /// <summary>
        /// No Java runs: strings come back as the class and member name, a returned
        /// AndroidJavaObject is named after the call, and other types get their default.
        /// </summary>
        public T Call<T>(string methodName, params object[] args) => Answer<T>(methodName, args);

        public T CallStatic<T>(string methodName, params object[] args) => Answer<T>(methodName, args);

        public T GetStatic<T>(string fieldName) => Answer<T>(fieldName, new object[0]);

        public override string ToString() => name;

        private string Print(string member, object[] args)
        {
            string call = name + "." + member + "(" + string.Join(", ", args) + ")";
            Console.WriteLine("[Android] " + call);
            return call;
        }

        private T Answer<T>(string member, object[] args)
        {
            string call = Print(member, args);
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject(call);
            }
            return typeof(T) == typeof(string) ? (T)(object)(name + "." + member) : default;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
