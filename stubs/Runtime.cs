// Stand-in for the Unity engine's runtime services: Application (scenes, the device's address and
// screenshot calls), Time, Screen, Input, PlayerPrefs (kept in a file in persistentDataPath),
// Debug, the yield instructions and the script attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform { IPhonePlayer, Android, BlackBerryPlayer }

    public static class Application
    {
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "game-data");
        /// <summary>
        /// Always Android in this stub, whereas Unity reports the platform the player actually runs
        /// on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static int targetFrameRate { get; set; }
        public static int loadedLevel => Engine.loadedLevel;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(int index) => Engine.requestLoad(index);
        public static void LoadLevel(string name) => Engine.requestLoad(Engine.sceneIndex(name));

        public static void OpenURL(string url) => Console.WriteLine("[url] open " + url);

        /// <summary>Writes a blank PNG of the screen's size into persistentDataPath.</summary>
        public static void CaptureScreenshot(string fileName)
        {
            Directory.CreateDirectory(persistentDataPath);
            File.WriteAllBytes(Path.Combine(persistentDataPath, fileName), new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false).EncodeToPNG());
        }
    }

    public static class Time
    {
        /// <summary>
        /// A fixed step here, while in Unity deltaTime is the measured length of the last frame and
        /// varies.
        /// </summary>
        public static float deltaTime => Engine.STEP;
        public static float time => Engine.time;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 here, unlike Unity, which reports the current screen or window
        /// size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { Escape }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        public static Touch[] touches => Engine.touches;
        public static Vector3 mousePosition => Engine.mousePosition;
        /// <summary>
        /// The button argument is ignored, so every button reads alike, whereas Unity tracks each
        /// button on its own.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => Engine.mouseDown;
        public static bool GetMouseButtonUp(int button) => Engine.mouseUp;
        /// <summary>
        /// Always false here, whereas Unity reports whether the key went down this frame.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => false;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> sValues;
        static string sFile;

        static string file => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, int> values()
        {
            if (sFile != file)
            {
                sFile = file;
                sValues = File.Exists(file)
                    ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                    : new Dictionary<string, int>();
            }
            return sValues;
        }

        internal static void forget() => sFile = null;

        public static int GetInt(string key, int defaultValue) => values().TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            values()[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(file, sValues.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }
}
