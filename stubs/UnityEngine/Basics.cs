// Stand-in for the game engine's services: Time, Debug, Application, Screen, PlayerPrefs, Input,
// LayerMask and the attributes scripts put on their fields.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        internal static double exactTime;
        internal static double exactRealtime;

        public static float time { get { return (float)exactTime; } }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Reset()
        {
            exactTime = exactRealtime = 0;
            deltaTime = unscaledDeltaTime = 0f;
            fixedDeltaTime = 0.02f;
            timeScale = 1f;
            frameCount = 0;
        }

        internal static void Advance()
        {
            frameCount++;
            unscaledDeltaTime = EngineHost.FrameTime;
            deltaTime = EngineHost.FrameTime * timeScale;
            exactTime += deltaTime;
            exactRealtime += EngineHost.FrameTime;
        }
    }

    public class Logger
    {
        public bool logEnabled = true;
    }

    // Writes to the error stream; the standard output is kept for the screen.
    public static class Debug
    {
        public static Logger logger { get; } = new Logger();

        public static void Log(object message) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogException(Exception exception) { Write("Exception: ", exception); }

        static void Write(string kind, object message)
        {
            if (logger.logEnabled)
            {
                Console.Error.WriteLine(kind + message);
            }
        }
    }

    public enum RuntimePlatform
    {
        IPhonePlayer,
        Android
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public static string persistentDataPath { get; internal set; } = Path.Combine(AppContext.BaseDirectory, "PersistentData");
        // The phone the game is made for, from settings.json ("platform": Android or IPhonePlayer).
        public static RuntimePlatform platform { get; } = Enum.Parse<RuntimePlatform>(StubSettings.Read<string>("platform"));
        /// <summary>
        /// The reachability here is a fixed value, whatever the network does, while Unity reports
        /// the device's current connection.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static int targetFrameRate { get; set; } = -1;

        // The host goes on to the end of its input.
        public static void Quit() { Debug.Log("Application.Quit"); }
    }

    // The 750x1334 portrait screen the views are designed for.
    public static class Screen
    {
        public static int width { get { return 750; } }
        public static int height { get { return 1334; } }
    }

    // Kept in <persistentDataPath>/PlayerPrefs.json, written at each change.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        internal static void Load()
        {
            values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
        }

        public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out string v) ? v : defaultValue; }

        public static void SetString(string key, string value)
        {
            values[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }
    }

    public enum KeyCode
    {
        None,
        Escape,
        LeftArrow,
        RightArrow,
        J,
        M,
        U
    }

    // Keys come from EngineHost.PressKey: down in the next frame, up in the one after; a touch
    // from EngineHost.Touch lasts one frame.
    public static class Input
    {
        static readonly List<KeyCode> pressed = new List<KeyCode>();
        static readonly List<KeyCode> down = new List<KeyCode>();
        static readonly List<KeyCode> up = new List<KeyCode>();
        static bool touchPending;
        static bool touching;

        internal static void Press(KeyCode key) { pressed.Add(key); }
        internal static void Touch() { touchPending = true; }

        internal static void Reset()
        {
            pressed.Clear();
            down.Clear();
            up.Clear();
            touchPending = touching = false;
        }

        internal static void Advance()
        {
            up.Clear();
            up.AddRange(down);
            down.Clear();
            down.AddRange(pressed);
            pressed.Clear();
            touching = touchPending;
            touchPending = false;
        }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        /// <summary>
        /// The count is at most one here, while Unity counts every finger touching the screen.
        /// </summary>
        public static int touchCount { get { return touching ? 1 : 0; } }
        public static bool GetMouseButtonDown(int button) { return button == 0 && touching; }
    }

    // The project's layers: the built-in ones, then each named layer takes the next free number.
    public static class LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

        /// <summary>
        /// An unknown name is added here and given the next number after the list, so the first new
        /// name gets 8 and unnamed slots are never reused. Unity only reads the layers set in the
        /// project and returns -1 for a name it does not know.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            int i = names.IndexOf(layerName);
            if (i < 0 && names.Count < 32 && layerName != "")
            {
                names.Add(layerName);
                i = names.Count - 1;
            }
            return i;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped here, while Unity keeps it in the attribute's header field
        /// for the Inspector.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }
}
