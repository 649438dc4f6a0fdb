// Stand-in for the engine's static services that the scripts call: Time, Debug, Screen,
// Application, AudioListener, PlayerPrefs (kept in memory), Resources, textures, GUILayout and
// SceneManager. The host (example or test) sets what a device would: screen size, scene name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return Host.time; } }
        public static int frameCount { get { return Host.frameCount; } }
    }

    public static class Debug
    {
        public static List<string> logs = new List<string>();
        public static List<string> errors = new List<string>();

        public static void Log(object message) { Write(logs, message); }
        /// <summary>
        /// Warnings go to the same list as plain logs, whereas Unity keeps them as a separate log
        /// type.
        /// </summary>
        public static void LogWarning(object message) { Write(logs, message); }
        public static void LogError(object message) { Write(errors, message); }
        public static void LogException(Exception e) { Write(errors, e); }

        static void Write(List<string> list, object message)
        {
            list.Add(Convert.ToString(message));
        }
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
        public static float dpi = 420;
    }

    public static class Application
    {
        public static List<string> openedUrls = new List<string>();
        /// <summary>
        /// Only records the address, whereas Unity opens it in the device's browser or handler.
        /// </summary>
        public static void OpenURL(string url) { openedUrls.Add(url); }
    }

    public static class AudioListener
    {
        /// <summary>
        /// Only stores the flag, whereas Unity pauses all audio when it is set.
        /// </summary>
        public static bool pause;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void Save() { }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object v;
            return values.TryGetValue(key, out v) && v is int i ? i : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object v;
            return values.TryGetValue(key, out v) && v is string s ? s : defaultValue;
        }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class TextAsset : Object
    {
        public byte[] bytes { get; internal set; }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
        internal TextAsset(string name, byte[] bytes) { this.name = name; this.bytes = bytes; }
    }

    /// <summary>Loads from the Resources folder beside the program: PNG files as textures, others as text.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(dir)
                ? Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path))
                : null;
            if (file == null) return null;
            byte[] data = File.ReadAllBytes(file);
            if (file.EndsWith(".png"))
            {
                // PNG header: width and height are big-endian at bytes 16 and 20.
                int w = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
                int h = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
                return new Texture2D(w, h) { name = Path.GetFileName(path) };
            }
            return new TextAsset(Path.GetFileName(path), data);
        }
    }

    /// <summary>Keeps what each frame's OnGUI drew; the host clicks a button by its label.</summary>
    public static class GUILayout
    {
        public static List<string> drawn = new List<string>();
        static List<string> current = new List<string>();
        static HashSet<string> clicks = new HashSet<string>();

        public static void Click(string label) { clicks.Add(label); }

        internal static void BeginFrame() { current = new List<string>(); }
        internal static void EndFrame() { drawn = current; clicks.Clear(); }

        public static void Label(string text) { current.Add("Label: " + text); }
        public static void BeginHorizontal() { current.Add("BeginHorizontal"); }
        public static void EndHorizontal() { current.Add("EndHorizontal"); }

        public static bool Button(string text)
        {
            current.Add("Button: " + text);
            return clicks.Contains(text);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static string activeSceneName = "Main";
        public static Scene GetActiveScene() { return new Scene { name = activeSceneName }; }
    }
}
