// Stand-in for the game engine's services (UnityEngine: PlayerPrefs, SceneManager, Application,
// Debug, Input, Screen, Camera). Not the engine's code: a plain version of the members the game
// calls. The host sets the input, the screen and where PlayerPrefs are kept.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Typed values by key, as the engine keeps them: an int is not read back as a float.</summary>
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
        static string file;

        public static IReadOnlyDictionary<string, object> All => values;

        /// <summary>Keeps the values in this file from now on, and reads what it holds.</summary>
        public static void UseFile(string path)
        {
            file = path;
            values.Clear();
            if (path == null || !File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                var parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Unescape(parts[1]), text = Unescape(parts[2]);
                values[key] = parts[0] == "int" ? int.Parse(text, CultureInfo.InvariantCulture)
                    : parts[0] == "float" ? float.Parse(text, CultureInfo.InvariantCulture) : (object)text;
            }
        }

        public static void Save()
        {
            // Unless UseFile has named a file, nothing is written and values last only as long as
            // the process. Unity keeps them in the platform's own storage.
            if (file == null) return;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            File.WriteAllLines(file, values.Select(v => string.Join("\t",
                v.Value is int ? "int" : v.Value is float ? "float" : "string", Escape(v.Key), Escape(Convert.ToString(v.Value, CultureInfo.InvariantCulture)))));
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
        static string Unescape(string s) => s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(Convert.ToString(message, CultureInfo.InvariantCulture));
        public static void LogError(object message) => Engine.Log("error: " + message);
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>
        /// This is a fixed name here. Unity reads it from the project's player settings.
        /// </summary>
        public static string productName => "Space Shooter";
        /// <summary>The device stands as online, as the ad network's stand-in answers without one; a test may set NotReachable.</summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string loadedLevelName => Engine.sceneName;
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        /// <summary>
        /// This only logs the address. Unity opens it in the device's browser.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("open URL: " + url);
    }

    public enum KeyCode { Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    /// <summary>One pointer (mouse or finger) and the back key, set by the host between frames.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        static bool held, pressed, lifted;
        static Vector3 lastPosition;
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static void PointerTo(Vector3 screenPoint)
        {
            if (!held) { pressed = true; lastPosition = screenPoint; }
            held = true;
            mousePosition = screenPoint;
        }

        public static void ReleasePointer()
        {
            held = false;
            lifted = true;
        }

        public static void PressKey(KeyCode key) => keysDown.Add(key);

        internal static void EndFrame()
        {
            pressed = lifted = false;
            lastPosition = mousePosition;
            keysDown.Clear();
        }

        internal static void Clear()
        {
            EndFrame();
            held = false;
            mousePosition = Vector3.zero;
        }

        /// <summary>
        /// The button number is ignored, so every button reads as the one pointer. Unity tells the
        /// left, right and middle buttons apart.
        /// </summary>
        public static bool GetMouseButton(int button) => held;
        public static bool GetMouseButtonDown(int button) => pressed;
        public static bool GetMouseButtonUp(int button) => lifted;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static int touchCount => held || lifted ? 1 : 0;

        /// <summary>
        /// The index is ignored, and a touch is returned even when touchCount is 0. Unity throws
        /// for an index outside touchCount.
        /// </summary>
        public static Touch GetTouch(int index) => new Touch
        {
            position = mousePosition,
            deltaPosition = mousePosition - lastPosition,
            phase = pressed ? TouchPhase.Began : lifted ? TouchPhase.Ended : mousePosition.x != lastPosition.x || mousePosition.y != lastPosition.y ? TouchPhase.Moved : TouchPhase.Stationary
        };
    }

    /// <summary>A phone held upright.</summary>
    public static class Screen
    {
        public static int width = 1080, height = 1920;
    }

    /// <summary>An orthographic camera: it sees orthographicSize units above and below its centre.</summary>
    public class Camera : Behaviour
    {
        internal static readonly List<Camera> all = new List<Camera>();
        public float orthographicSize = 8;

        public static Camera main
        {
            get
            {
                all.RemoveAll(c => c.destroyed);
                return all.FirstOrDefault(c => c.enabled && c.gameObject.inScene && c.gameObject.activeInHierarchy && c.tag == "MainCamera");
            }
        }

        float HalfWidth => orthographicSize * Screen.width / Screen.height;

        /// <summary>
        /// The camera's rotation is ignored, and the point is placed as if the camera looked
        /// straight along the z axis. Unity applies the camera's orientation.
        /// </summary>
        public Vector3 ViewportToWorldPoint(Vector3 viewport)
        {
            var p = transform.position;
            return new Vector3(p.x + (viewport.x - 0.5f) * 2 * HalfWidth, p.y + (viewport.y - 0.5f) * 2 * orthographicSize, p.z + viewport.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 screen) =>
            ViewportToWorldPoint(new Vector3(screen.x / Screen.width, screen.y / Screen.height, screen.z));

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            var p = transform.position;
            return new Vector3(((world.x - p.x) / (2 * HalfWidth) + 0.5f) * Screen.width, ((world.y - p.y) / (2 * orthographicSize) + 0.5f) * Screen.height, 0);
        }

        public Ray ScreenPointToRay(Vector3 screen) => new Ray(ScreenToWorldPoint(screen), transform.forward);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>A scene loads at the start of the next frame, from the builder the host registered.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.RequestScene(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };
    }
}
