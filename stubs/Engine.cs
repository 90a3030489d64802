// Stand-in for Unity's static services: Time, Input, Debug, Application, PlayerPrefs, Resources, Handheld and
// the coroutine yields. Simulated time and host-pressed keys, never the wall clock or a device. Only the members
// that the game scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { LeftArrow, RightArrow }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        internal static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public enum RuntimePlatform { Android, IPhonePlayer }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static RuntimePlatform platform = RuntimePlatform.Android;

        // The renderer is not rebuilt: the picture is a blank 1x1 PNG.
        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllBytes(filename, Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg=="));
        }
    }

    public static class Handheld
    {
        public static int vibrations;
        public static void Vibrate() { vibrations++; }
    }

    // Kept in memory; Save writes them to the host's file, which Load reads back at the next start.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string path;

        public static void Load(string file)
        {
            path = file;
            values.Clear();
            if (file != null && File.Exists(file))
                foreach (var line in File.ReadAllLines(file))
                {
                    var i = line.IndexOf('=');
                    if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
                }
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void SetInt(string key, int value) { values[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static int GetInt(string key) { return values.TryGetValue(key, out var v) ? int.Parse(v, CultureInfo.InvariantCulture) : 0; }
        public static void SetFloat(string key, float value) { values[key] = value.ToString("R", CultureInfo.InvariantCulture); }
        public static float GetFloat(string key) { return values.TryGetValue(key, out var v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0f; }

        public static void Save()
        {
            if (path != null) File.WriteAllLines(path, values.Select(kv => kv.Key + "=" + kv.Value));
        }
    }

    // Finds the file under the game's Assets/Resources folder (copied beside the build) and returns it as a Material.
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            var full = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path);
            var dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            var file = Directory.GetFiles(dir, Path.GetFileName(full) + ".*").FirstOrDefault();
            return file == null ? null : new Material { name = Path.GetFileName(path) };
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeTime;
        internal int resumeFrame;
        internal bool done;
    }
}
