// Stand-in for the Unity engine: value types, time, input, logging and the application.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }

        public static Color white => new Color(1f, 1f, 1f, 1f);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public struct Keyframe
    {
        public float time, value;

        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    /// <summary>Keys with flat tangents: between two keys the value eases in and out (cubic Hermite).</summary>
    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public float Evaluate(float time)
        {
            if (time <= keys[0].time)
                return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                {
                    float s = (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
                    float h = s * s * (3f - 2f * s);
                    return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * h;
                }
            }
            return keys[keys.Length - 1].value;
        }
    }

    public static class Mathf
    {
        public static float Clamp01(float value)
        {
            if (value < 0f)
                return 0f;
            if (value > 1f)
                return 1f;
            return value;
        }

        public static int Max(int a, int b) => a > b ? a : b;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>From min up to, but not including, max.</summary>
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
    }

    public static class Time
    {
        /// <summary>
        /// Each frame lasts the host's fixed FrameTime here, while Unity measures deltaTime and
        /// time from real elapsed time.
        /// </summary>
        public static float deltaTime => Engine.FrameTime;
        public static float time => (float)(Engine.frameCount * (double)Engine.FrameTime);
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
    }

    /// <summary>Set by the host: the touches of this frame and the pointer's screen position.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition;
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard error rather than to Unity's console and player log.
        /// </summary>
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.Error.WriteLine("Exception: " + exception);
    }

    public static class Application
    {
        /// <summary>Raised by Quit; the host ends the run.</summary>
        public static event Action quitting;

        /// <summary>
        /// Prints the URL, where Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            quitting?.Invoke();
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int buildIndex;
        internal float elapsed;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}
