// Stand-in for the Unity engine's value types, services and components that src/ calls (UnityEngine): maths,
// time, screen, input, saved settings, audio, animation, physics and rendering, each only as far as src/ uses it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }

        /// <summary>Moves toward target like a critically damped spring that arrives in about smoothTime.</summary>
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            float omega = 2f / smoothTime, x = omega * Time.deltaTime;
            float decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
            var change = current - target;
            var temp = (currentVelocity + change * omega) * Time.deltaTime;
            currentVelocity = (currentVelocity - temp * omega) * decay;
            return target + (change + temp) * decay;
        }

        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    /// <summary>Holds a rotation as its Euler angles.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => new Quaternion();
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public struct Rect
    {
        public float x, y, width, height;
        public override string ToString() => $"(x {x:0.##}, y {y:0.##}, width {width:0.##}, height {height:0.##})";
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        /// <summary>The frame's step times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    /// <summary>The screen's size in pixels; the host may set another.</summary>
    public static class Screen
    {
        public static int width = 1080, height = 2400;
    }

    public enum KeyCode { Escape, LeftArrow, RightArrow, UpArrow, F, L, O }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>Keys and touches of this frame, as the host set them (Host.keysDown, Host.keysUp, touches).</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static bool GetKeyDown(KeyCode key) => Host.keysDown.Contains(key);
        public static bool GetKeyUp(KeyCode key) => Host.keysUp.Contains(key);
    }

    /// <summary>Saved ints, kept as key=value lines in a small file (Host.prefsFile).</summary>
    public static class PlayerPrefs
    {
        internal static string file = "playerprefs.txt";
        internal static Dictionary<string, int> values;
        static Dictionary<string, int> Values => values ??= !File.Exists(file) ? new Dictionary<string, int>()
            : File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void Save() => File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
    }

    /// <summary>Scene loads wait for the next Host.Frame; Quit and OpenURL are only recorded in Host.</summary>
    public static class Application
    {
        public static void LoadLevel(int index) => Host.pendingLevel = index;
        public static void OpenURL(string url) => Host.openedURL = url;
        public static void Quit() => Host.quit = true;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioClip : Object { }

    /// <summary>Plays nothing; records the clip it last played.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip lastPlayed;
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => lastPlayed = clip;
    }

    /// <summary>Keeps the state last played and the bools set; it has no transitions of its own.</summary>
    public class Animator : Behaviour
    {
        public string state = "";
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void Play(string stateName) => state = stateName;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => name == state;
    }

    /// <summary>A disabled collider gets no physics message (Host.Contact).</summary>
    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }

    public class Collision
    {
        public readonly Collider collider;
        public Collision(Collider collider) { this.collider = collider; }
        public Transform transform => collider.transform;
    }

    public class Renderer : Behaviour { }
    public class SkinnedMeshRenderer : Renderer { }
    public class MeshRenderer : Renderer
    {
        public Material material = new Material();
    }
    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect { width = 1, height = 1 };
    }
}
