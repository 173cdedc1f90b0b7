// Stand-in for the Unity engine (not Unity's code): values, time, input, GUI, log and the other small engine classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    // Holds the Euler angles only: the stand-in turns nothing.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity { get { return new Quaternion(); } }

        public static Quaternion Euler(float x, float y, float z)
        {
            Quaternion q = new Quaternion();
            q.eulerAngles = new Vector3(x, y, z);
            return q;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public enum KeyCode { Escape, F1, F2, F3, F4, F6 }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max) { return Math.Min(Math.Max(value, min), max); }
        public static float Clamp01(float value) { return Math.Min(Math.Max(value, 0f), 1f); }

        public static float MoveTowards(float current, float target, float maxDelta)
        {
            if (Math.Abs(target - current) <= maxDelta)
                return target;
            return current + Math.Sign(target - current) * maxDelta;
        }
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        public static int Range(int min, int max) { return generator.Next(min, max); }
        /// <summary>
        /// Never returns max here, because NextDouble stays below 1, unlike Unity, whose float
        /// Range can return max itself.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Input
    {
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static bool mouseDown;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

        // The one button the game asks for: "Cancel", on Escape.
        public static bool GetButtonDown(string buttonName) { return buttonName == "Cancel" && keys.Contains(KeyCode.Escape); }

        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
    }

    public static class GUI
    {
        internal static string pressed;

        // True in the frame when the host pressed the button with this text.
        public static bool Button(Rect position, string text)
        {
            Engine.labels.Add("[" + text + "]");
            return pressed == text;
        }

        public static void Label(Rect position, string text) { Engine.labels.Add(text); }
    }

    public static class Debug
    {
        /// <summary>
        /// Always true in this stub, unlike Unity, where it depends on the build.
        /// </summary>
        public static bool isDebugBuild { get { return true; } }

        /// <summary>
        /// A null message throws here, unlike Unity, which logs "Null".
        /// </summary>
        public static void Log(object message) { Write(message.ToString()); }
        public static void LogWarning(object message) { Write("Warning: " + message); }
        public static void LogError(object message) { Write("Error: " + message); }

        private static void Write(string line)
        {
            Engine.log.Add(line);
            Console.WriteLine(line);
        }
    }

    public static class Application
    {
        public static string dataPath = AppContext.BaseDirectory.TrimEnd('/', '\\');
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DragonCave");
        public static string loadedLevelName { get; internal set; }
        /// <summary>
        /// Fixed values in this stub; Unity reports whether the player is in the editor and
        /// playing.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }

        // As in Unity, the level is loaded at the end of the frame.
        public static void LoadLevel(string name) { Engine.levelToLoad = name; }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        private bool playing;
        private float startTime;

        // A sound plays for its clip's length.
        public bool isPlaying { get { return playing && (clip == null || Time.time < startTime + clip.length); } }

        public void Play()
        {
            playing = true;
            startTime = Time.time;
        }

        public void Stop() { playing = false; }
    }

    public class AnimationState
    {
        public string name;
        public float length;
        public bool enabled;

        internal AnimationState Copy() { return (AnimationState)MemberwiseClone(); }
    }

    // No clips are drawn: an animation is known by its name and lasts no time unless a length is set.
    public class Animation : Behaviour, IEnumerable
    {
        private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            // An unknown name creates and stores a new state here, unlike Unity, which returns
            // null.
            get
            {
                if (!states.ContainsKey(name))
                {
                    states[name] = new AnimationState();
                    states[name].name = name;
                }
                return states[name];
            }
        }

        public bool Play(string animation)
        {
            foreach (AnimationState state in states.Values)
                state.enabled = false;
            this[animation].enabled = true;
            // Always true in this stub, even for a name with no clip, unlike Unity, which returns
            // false when the animation cannot play.
            return true;
        }

        /// <summary>
        /// A played state stays enabled until another Play, so it never ends by its length, unlike
        /// Unity.
        /// </summary>
        public bool IsPlaying(string name) { return enabled && this[name].enabled; }

        public IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }

        internal static Dictionary<string, AnimationState> Copy(Dictionary<string, AnimationState> states)
        {
            Dictionary<string, AnimationState> copy = new Dictionary<string, AnimationState>();
            foreach (KeyValuePair<string, AnimationState> pair in states)
                copy[pair.Key] = pair.Value.Copy();
            return copy;
        }
    }

    public class Material
    {
        public Color color = Color.white;

        internal Material Copy() { return (Material)MemberwiseClone(); }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer
    {
    }

    public class BoxCollider : Component
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);
    }

    public class TextMesh : Component
    {
        public string text = "";
    }
}
