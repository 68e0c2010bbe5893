// Stand-in for the rest of UnityEngine that the game's scripts call (Time, Input, Screen, Camera,
// Application, Debug, LayerMask, audio, SpriteRenderer, CanvasGroup, JsonUtility, the Inspector
// attributes, coroutine yields): a plain replacement, not Unity. The sound is a log line.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The frame's step; inside FixedUpdate, the fixed step.</summary>
        public static float deltaTime { get; internal set; } = 1f / 60f;
    }

    /// <summary>The mouse, set by the host.</summary>
    public static class Input
    {
        static bool down;
        static bool up;
        static Vector3 pointer;

        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static Vector3 mousePosition => pointer;

        internal static void Press(Vector2 position) { pointer = position; down = true; }
        internal static void Release() { up = true; }
        internal static void EndFrame() { down = false; up = false; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    /// <summary>An orthographic camera looking down the z axis, over the whole screen.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The camera tagged "MainCamera".</summary>
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            float h = orthographicSize * 2, w = h * Screen.width / Screen.height;
            return new Vector3(((position.x - c.x) / w + 0.5f) * Screen.width, ((position.y - c.y) / h + 0.5f) * Screen.height, position.z - c.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position) =>
            new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
    }

    public enum SystemLanguage
    {
        English = 10,
        Japanese = 22,
        Korean = 23,
        Unknown = 43
    }

    public static class Application
    {
        /// <summary>From the machine's locale (LANG).</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? string.Empty;
                if (lang.StartsWith("ko")) return SystemLanguage.Korean;
                if (lang.StartsWith("ja")) return SystemLanguage.Japanese;
                if (lang.StartsWith("en")) return SystemLanguage.English;
                return SystemLanguage.Unknown;
            }
        }

        /// <summary>A writable per-user folder; the PERSISTENT_DATA_PATH setting points it elsewhere.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "space-shooter");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        internal static void Error(string message)
        {
            Host.errors.Add(message);
            Console.Error.WriteLine("Error: " + message);
        }
    }

    public struct LayerMask
    {
        internal static readonly string[] names = new string[32];

        static LayerMask()
        {
            names[0] = "Default";
            names[1] = "TransparentFX";
            names[2] = "Ignore Raycast";
            names[4] = "Water";
            names[5] = "UI";
        }

        public static string LayerToName(int layer) => layer >= 0 && layer < 32 ? names[layer] ?? string.Empty : string.Empty;
    }

    public class AudioClip : Object
    {
        /// <summary>A silent clip with the given name.</summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name };
    }

    public class AudioSource : Behaviour
    {
        /// <summary>Stands in for the speaker: logs the clip's name and the position.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) =>
            Console.WriteLine("[sound] " + (clip ? clip.name : "(no clip)") + " at " + position);
    }

    /// <summary>Blank placeholder art: only its visibility and colour.</summary>
    public class SpriteRenderer : Behaviour
    {
        public Color color = Color.white;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
    }

    /// <summary>Public fields of [Serializable] classes, as Unity's JsonUtility; done by System.Text.Json.</summary>
    public static class JsonUtility
    {
        static readonly System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => System.Text.Json.JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => System.Text.Json.JsonSerializer.Deserialize<T>(json, options);
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}
