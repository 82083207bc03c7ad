// Stand-in for Unity's static services: Time, Input, Screen, Application, PlayerPrefs, Random,
// Mathf, Debug, Camera and the Android bridge (which, as off Android, is not there).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time
        {
            get { return (float)Engine.now; }
        }
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    /// <summary>
    /// Input as the host sets it: a key released in the next frame, the pointer and its button.
    /// </summary>
    public static class Input
    {
        private static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
        private static bool mouseHeld;
        private static bool mousePressed;

        public static Vector3 mousePosition { get; private set; }

        public static bool GetKeyUp(KeyCode key)
        {
            return released.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            // Only the left button is modeled: buttons 1 and 2 always give false here, whereas
            // Unity reports the right and middle buttons.
            return button == 0 && mouseHeld;
        }

        /// <summary>
        /// True in the frame the button went down.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mousePressed;
        }

        public static void ReleaseKey(KeyCode key)
        {
            released.Add(key);
        }

        public static void SetMouse(Vector3 position, bool held)
        {
            mousePosition = position;
            mousePressed = held && !mouseHeld;
            mouseHeld = held;
        }

        internal static void EndFrame()
        {
            released.Clear();
            mousePressed = false;
        }

        internal static void Clear()
        {
            released.Clear();
            SetMouse(Vector3.zero, false);
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
        /// <summary>
        /// Setting it only stores the number, whereas Unity passes it on to the device's screen
        /// dimming.
        /// </summary>
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android
    }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            // Fixed whatever machine the host runs on, so code that checks for Android always
            // takes its other path.
            get { return RuntimePlatform.LinuxPlayer; }
        }

        /// <summary>
        /// Where PlayerPrefs keep their file; the host may point it elsewhere.
        /// </summary>
        public static string persistentDataPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "UnityStandIn");

        public static string loadedLevelName
        {
            get { return SceneManager.GetActiveScene().name; }
        }

        public static void LoadLevel(string name)
        {
            SceneManager.LoadScene(name);
        }

        /// <summary>
        /// Saves the preferences, as Unity does on quitting, and ends the host's run.
        /// </summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.QuitRequested = true;
        }
    }

    /// <summary>
    /// Preferences in a file in Application.persistentDataPath, written on Save and on quitting.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> data;
        private static string loadedFrom;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        private static Dictionary<string, object> Data
        {
            get
            {
                if (data == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    data = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string[] f in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(f => f.Length == 3))
                        {
                            string key = Uri.UnescapeDataString(f[1]);
                            string value = Uri.UnescapeDataString(f[2]);
                            data[key] = f[0] == "i" ? int.Parse(value) : value;
                        }
                    }
                }
                return data;
            }
        }

        /// <summary>
        /// Every key and value as text, for the host's `prefs` command.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, object>> All
        {
            get { return Data.OrderBy(kv => kv.Key, StringComparer.Ordinal).ToList(); }
        }

        public static bool HasKey(string key)
        {
            return Data.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return Data.TryGetValue(key, out object v) && v is int i ? i : 0;
        }

        public static void SetInt(string key, int value)
        {
            Data[key] = value;
        }

        public static string GetString(string key)
        {
            return Data.TryGetValue(key, out object v) && v is string s ? s : "";
        }

        public static void SetString(string key, string value)
        {
            Data[key] = value;
        }

        public static void DeleteAll()
        {
            Data.Clear();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Data.Select(kv => (kv.Value is int ? "i" : "s") + "\t"
                + Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value.ToString())));
        }

        /// <summary>
        /// Drops what is in memory and unsaved, so the file is read again.
        /// </summary>
        internal static void Forget()
        {
            data = null;
        }
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>
        /// The maximum is excluded.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive <= minInclusive ? minInclusive : generator.Next(minInclusive, maxExclusive);
        }

        /// <summary>
        /// Both ends are included.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)generator.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    public static class Mathf
    {
        public static float MoveTowards(float current, float target, float maxDelta)
        {
            return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
        }
    }

    public sealed class Logger
    {
        public bool logEnabled = true;
    }

    public static class Debug
    {
        public static Logger unityLogger { get; } = new Logger();

        public static void Log(object message)
        {
            if (unityLogger.logEnabled)
            {
                Engine.Log(message?.ToString() ?? "Null");
            }
        }
    }

    /// <summary>
    /// The main camera maps screen to world one to one.
    /// </summary>
    public sealed class Camera : Behaviour
    {
        private static Camera mainCamera;

        public static Camera main
        {
            get
            {
                // Unity gives null when no enabled camera is tagged MainCamera; this stub instead
                // creates a camera object kept across scene loads on first use, and creates
                // another if that one has been destroyed.
                if (mainCamera == null)
                {
                    GameObject go = new GameObject("Main Camera") { tag = "MainCamera" };
                    DontDestroyOnLoad(go);
                    mainCamera = go.AddComponent<Camera>();
                }
                return mainCamera;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public delegate void AndroidJavaRunnable();

    /// <summary>
    /// Off Android there is no Java VM: making one throws, as in Unity.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args)
        {
            throw new Exception("Java VM is only available on Android (" + className + ")");
        }

        public T GetStatic<T>(string fieldName)
        {
            throw new NotSupportedException(fieldName);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            throw new NotSupportedException(methodName);
        }

        public void Call(string methodName, params object[] args)
        {
            throw new NotSupportedException(methodName);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            throw new NotSupportedException(methodName);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
