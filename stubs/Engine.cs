// Stand-in for the Unity engine's services: time, input, physics parts, audio, prefs, GUI labels and the device.
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Fixed at 0.02 times timeScale in this stub; Unity measures the real frame time.
        /// </summary>
        public static float deltaTime => Host.Step * timeScale;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280x720 here, whereas Unity reports the actual screen size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        public static int Range(int min, int max) => rng.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Out.WriteLine(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum KeyCode { None, Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Host.Keys.Contains(key);
        public static Touch[] touches => Host.Touches.ToArray();
    }

    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> Prefs => prefs ??= System.IO.File.Exists(FileName)
            ? System.IO.File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        static void Save() => System.IO.File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "=" + p.Value));

        public static int GetInt(string key) => Prefs.TryGetValue(key, out var v) ? v : 0;
        /// <summary>
        /// Writes the file on every set in this stub; Unity keeps prefs in memory until Save or
        /// quit.
        /// </summary>
        public static void SetInt(string key, int value) { Prefs[key] = value; Save(); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }
    }

    public static class Application
    {
        public static void OpenURL(string url) => Debug.Log("[url] " + url);
        public static void Quit() { Debug.Log("[quit]"); Host.Quit = true; }
    }

    public enum AndroidActivityIndicatorStyle { InversedLarge = 1 }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
        public static void StartActivityIndicator() => Debug.Log("[indicator] on");
        public static void StopActivityIndicator() => Debug.Log("[indicator] off");
    }

    public enum TextAnchor { UpperLeft }

    public class GUIStyleState { public Color textColor; }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>
        /// Ignores position and style and only records the text.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) => Host.Labels.Add(text);
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    /// <summary>
    /// Empty here: no gravity, mass or motion, unlike Unity's simulated body.
    /// </summary>
    public class Rigidbody : Component { }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public class AudioClip : Object { }
    public class Material : Object { }
    public class Sprite : Object { }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        internal override string Show() => sharedMaterial is null ? null : "material " + sharedMaterial.name;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop, mute;
        public bool isPlaying { get; private set; }

        string Flags(bool withLoop)
        {
            var f = new List<string>();
            if (withLoop && loop) f.Add("loop");
            if (mute) f.Add("muted");
            return f.Count == 0 ? "" : " (" + string.Join(", ", f) + ")";
        }

        public void Play() { isPlaying = true; Debug.Log($"[audio] {gameObject.name}: play {clip?.name}{Flags(true)}"); }
        public void Stop() { isPlaying = false; Debug.Log($"[audio] {gameObject.name}: stop"); }
        public void PlayOneShot(AudioClip oneShot) => Debug.Log($"[audio] {gameObject.name}: one-shot {oneShot?.name}{Flags(false)}");

        internal override string Show() => "audio" + (clip is null ? "" : " " + clip.name) + (isPlaying ? " playing" : "") + (loop ? " loop" : "") + (mute ? " muted" : "");
    }
}
