/*
 * Stand-in for the engine's runtime services: Time, Input and KeyCode, PlayerPrefs (kept in a file
 * in persistentDataPath), Application, JsonUtility (handed on to System.Text.Json), Debug, Gizmos,
 * Camera, QualitySettings, the yield instructions and the inspector attributes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        internal static double timeD, sinceLoad;
        public static float deltaTime { get; private set; }
        public static float time => (float)timeD;
        public static float timeScale { get; set; } = 1;
        public static float timeSinceLevelLoad { get => (float)sinceLoad; internal set => sinceLoad = value; }

        internal static void Advance(float frame)
        {
            deltaTime = frame * timeScale;
            timeD += deltaTime;
            sinceLoad += deltaTime;
        }

        internal static void Reset()
        {
            timeD = sinceLoad = 0;
            deltaTime = 0;
            timeScale = 1;
        }
    }

    /// <summary>
    /// Only these keys exist, and their numbers are not Unity's KeyCode values, so a cast from an
    /// int gives other keys.
    /// </summary>
    public enum KeyCode { Delete, KeypadEnter, Escape, P, LeftShift, RightShift, E, R, UpArrow, DownArrow }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        // Host side: the player presses and releases keys between frames.
        public static void Press(KeyCode key)
        {
            if (held.Add(key)) down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            if (held.Remove(key)) up.Add(key);
        }

        internal static void EndOfFrame()
        {
            down.Clear();
            up.Clear();
        }

        internal static void Reset()
        {
            held.Clear();
            EndOfFrame();
        }
    }

    // Kept in one file in Application.persistentDataPath, as the device keeps them between launches.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        public static void DeleteKey(string key)
        {
            if (values.Remove(key)) Save();
        }

        static void Set(string key, object value)
        {
            if (values.TryGetValue(key, out object old) && old.Equals(value)) return;
            values[key] = value;
            Save();
        }

        // Each value as its type's letter (i, f or s) and its text.
        static void Save()
        {
            var saved = new Dictionary<string, string>();
            foreach (KeyValuePair<string, object> pair in values)
                saved[pair.Key] = (pair.Value is int ? "i" : pair.Value is float ? "f" : "s") + Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(saved));
        }

        // Host side: reads the values kept in persistentDataPath.
        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(FilePath)) return;
            foreach (KeyValuePair<string, string> pair in JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)))
            {
                string text = pair.Value.Substring(1);
                values[pair.Key] = pair.Value[0] == 'i' ? int.Parse(text, CultureInfo.InvariantCulture)
                    : pair.Value[0] == 'f' ? float.Parse(text, CultureInfo.InvariantCulture) : (object)text;
            }
        }
    }

    public static class Application
    {
        // Set by the host before Engine.Reset, which reads the PlayerPrefs kept there.
        public static string persistentDataPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "saves");

        // Host side: true once the game asked to quit.
        public static bool quitRequested { get; internal set; }

        /// <summary>
        /// Only sets the flag that the host reads; Unity closes the running player here.
        /// </summary>
        public static void Quit() => quitRequested = true;
    }

    // Public fields of a serializable class; FromJson makes the object without its constructor.
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json)
        {
            object made = RuntimeHelpers.GetUninitializedObject(typeof(T));
            using (JsonDocument doc = JsonDocument.Parse(json))
                foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
                    if (doc.RootElement.TryGetProperty(f.Name, out JsonElement value))
                        f.SetValue(made, value.Deserialize(f.FieldType, options));
            return (T)made;
        }
    }

    public static class Debug
    {
        // Host side: where Log lines go (standard output unless the host says otherwise).
        public static TextWriter output = Console.Out;

        public static void Log(object message) => output.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
        /// <summary>
        /// Draws nothing here; Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        /// <summary>
        /// Both draw calls do nothing here, while Unity draws the shapes as gizmos in the Scene
        /// view.
        /// </summary>
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public static class QualitySettings
    {
        static int level;
        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }

    // An orthographic view of a fixed size around the camera.
    public class Camera : Behaviour
    {
        const float Width = 16, Height = 9;

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go ? go.GetComponent<Camera>() : null;
            }
        }

        public Vector3 WorldToViewportPoint(Vector3 p) =>
            new Vector3((p.x - transform.position.x) / Width + 0.5f, (p.y - transform.position.y) / Height + 0.5f, p.z - transform.position.z);

        public Vector3 ViewportToWorldPoint(Vector3 v) =>
            new Vector3((v.x - 0.5f) * Width + transform.position.x, (v.y - 0.5f) * Height + transform.position.y, v.z + transform.position.z);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines) { }
    }
}
