// Stand-in for the rest of UnityEngine that src/ uses: Debug (standard error), Application, PlayerPrefs (a file
// in persistentDataPath), Resources (Resources/<path>.txt as TextAsset), Screen, Cursor, KeyCode, the inspector
// attributes, placeholder assets (Sprite, Texture2D, AudioClip), Camera, SpriteRenderer, AudioSource, Collision2D,
// SceneManager (scenes built by the player's SceneBuilder) and Addressables (blank placeholders).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        static string Text(object message) => message?.ToString() ?? "Null";
        public static void Log(object message) => Console.Error.WriteLine(Text(message));
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + Text(message));
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + Text(message));
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
        public static void LogException(Exception exception) => Console.Error.WriteLine("Exception: " + exception);
    }

    public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown }

    public static class Application
    {
        static string persistentPath;
        /// <summary>Default: the folder "persistent" beside the program, created on first use; tests may set another.</summary>
        public static string persistentDataPath
        {
            get
            {
                var p = persistentPath ?? Path.Combine(AppContext.BaseDirectory, "persistent");
                Directory.CreateDirectory(p);
                return p;
            }
            set => persistentPath = value;
        }
        /// <summary>Settable, for tests (Unity reads the system's).</summary>
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        /// <summary>Raised by Quit (the player stops on it).</summary>
        public static event Action quitting;
        public static void Quit()
        {
            PlayerPrefs.Save();
            Console.Error.WriteLine("Application.Quit");
            quitting?.Invoke();
        }
        /// <summary>The browser's stand-in: prints the address.</summary>
        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);
    }

    /// <summary>Kept in memory, read from persistentDataPath/PlayerPrefs.txt on first use, written by Save (and by Quit).</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string loadedFrom;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, object> Values
        {
            get
            {
                var file = FilePath;
                if (values != null && loadedFrom == file) return values;
                values = new Dictionary<string, object>();
                loadedFrom = file;
                if (File.Exists(file))
                    foreach (var line in File.ReadAllLines(file))
                    {
                        var p = line.Split('\t');
                        if (p.Length != 3) continue;
                        string key = Uri.UnescapeDataString(p[1]), v = Uri.UnescapeDataString(p[2]);
                        if (p[0] == "i") values[key] = int.Parse(v, CultureInfo.InvariantCulture);
                        else if (p[0] == "f") values[key] = float.Parse(v, CultureInfo.InvariantCulture);
                        else values[key] = v;
                    }
                return values;
            }
        }
        internal static void Unload() { values = null; loadedFrom = null; }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetFloat(string key, float value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value ?? "";
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void Save()
        {
            var lines = Values.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t"
                + Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
            File.WriteAllLines(FilePath, lines);
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
        public override string ToString() => text;
    }

    public static class Resources
    {
        /// <summary>Resources/&lt;path&gt;.txt beside the program as a TextAsset; null when there is no such file.</summary>
        public static Object Load(string path)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (!File.Exists(file)) return null;
            return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
        }
        /// <summary>The TextAsset as Load(path) reads it; null for other types (no other assets are kept).</summary>
        public static T Load<T>(string path) where T : Object => Load(path) as T;
        /// <summary>Every object of the type, active or not; the array is of that type, as Unity's is.</summary>
        public static Object[] FindObjectsOfTypeAll(Type type) => EngineLoop.ToTypedArray(type, EngineLoop.FindAll(type, true));
    }

    public struct Resolution
    {
        public int width, height, refreshRate;
        public override string ToString() => $"{width} x {height} @ {refreshRate}Hz";
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; set; } = true;
        public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; fullScreen = fullscreen; }
        internal static void Reset() { width = 1920; height = 1080; fullScreen = true; }
    }

    public enum CursorMode { Auto, ForceSoftware }
    /// <summary>Nothing is drawn.</summary>
    public static class Cursor
    {
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadPeriod, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
        UpArrow, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
        Numlock = 300, CapsLock, ScrollLock, RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
    }

    // Inspector attributes: no effect outside the editor (SerializeField also marks what Instantiate copies).
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteAlways : Attribute { }
    /// <summary>AddComponent adds the required component first, as Unity does (the UI widgets require a RectTransform).</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }

    // Placeholder assets: blank, named objects.
    public class Texture2D : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    /// <summary>Camera.main: the enabled camera of an active object tagged "MainCamera"; a scene without one gets one,
    /// as every scene of the game has it.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        static Camera cached;
        public static Camera main
        {
            get
            {
                if (cached != null && cached.enabled && cached.gameObject.activeInHierarchy && cached.gameObject.tag == "MainCamera") return cached;
                foreach (var go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    var cam = go.GetComponent<Camera>();
                    if (cam != null && cam.enabled) return cached = cam;
                }
                var made = new GameObject("Main Camera") { tag = "MainCamera" };
                made.transform.position = new Vector3(0f, 0f, -10f);
                return cached = made.AddComponent<Camera>();
            }
        }
        /// <summary>Orthographic: the screen's height spans 2 * orthographicSize world units around the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            float unitsPerPixel = 2f * orthographicSize / Screen.height;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unitsPerPixel, c.y + (p.y - Screen.height / 2f) * unitsPerPixel, c.z + p.z);
        }
    }

    public class Renderer : Component
    {
        public int sortingOrder;
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>Plays nothing audible; isPlaying is true from Play (with a clip) to Stop, or until its object goes
    /// inactive, as Unity's source stops then (a MonoBehaviour here only to receive OnDisable).</summary>
    public class AudioSource : MonoBehaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        [SerializeField] bool playing;
        public bool isPlaying => playing;
        public void Play()
        {
            if (!isActiveAndEnabled) Debug.LogWarning("Can not play a disabled audio source");
            else playing = clip != null;
        }
        public void Stop() => playing = false;
        public bool playOnAwake = true;
        void OnEnable() { if (playOnAwake) Play(); }
        void OnDisable() => playing = false;
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f) { }
    }

    /// <summary>What OnCollisionEnter2D/Exit2D receive.</summary>
    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone => true;
        public float progress => 1f;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>LoadScene destroys the root objects not marked DontDestroyOnLoad, makes the scene active and calls
    /// SceneBuilder (set by the player) to build it. Build order: 0 menu, 1 mainroom, 2 SampleScene.</summary>
    public static class SceneManager
    {
        public static Action<string> SceneBuilder;
        internal static string activeName = "";
        static readonly string[] buildOrder = { "menu", "mainroom", "SampleScene" };
        public static Scene GetActiveScene() => new Scene { name = activeName };
        public static void LoadScene(int sceneBuildIndex) => LoadScene(buildOrder[sceneBuildIndex]);
        public static void LoadScene(string sceneName)
        {
            foreach (var root in EngineLoop.Roots().ToArray())
                if (!root.go.dontDestroyOnLoad) EngineLoop.DestroyNow(root.go, true);
            activeName = sceneName;
            SceneBuilder?.Invoke(sceneName);
        }
        /// <summary>Loads at once; the operation is done.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName) { LoadScene(sceneName); return new AsyncOperation(); }
    }
}

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    using System.Collections;

    public enum AsyncOperationStatus { None, Succeeded, Failed }

    /// <summary>Always complete: Completed handlers run as soon as they are added; yielding it waits for nothing.</summary>
    public struct AsyncOperationHandle<TObject> : IEnumerator
    {
        readonly TObject result;
        internal AsyncOperationHandle(TObject result) { this.result = result; }
        public TObject Result => result;
        public AsyncOperationStatus Status => AsyncOperationStatus.Succeeded;
        public event Action<AsyncOperationHandle<TObject>> Completed { add => value?.Invoke(this); remove { } }
        object IEnumerator.Current => null;
        bool IEnumerator.MoveNext() => false;
        void IEnumerator.Reset() { }
    }
}

namespace UnityEngine.AddressableAssets
{
    using UnityEngine.ResourceManagement.AsyncOperations;

    /// <summary>Assets are blank placeholders named after their key.</summary>
    public static class Addressables
    {
        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key)
        {
            object asset = null;
            if (typeof(Object).IsAssignableFrom(typeof(TObject)) && !typeof(TObject).IsAbstract && !typeof(Component).IsAssignableFrom(typeof(TObject)))
            {
                var o = (Object)Activator.CreateInstance(typeof(TObject), true);
                o.name = key?.ToString() ?? "";
                asset = o;
            }
            return new AsyncOperationHandle<TObject>((TObject)asset);
        }
    }

    /// <summary>Only a field's type in src/.</summary>
    [Serializable]
    public class AssetReference { }
}
