// Stand-in for the Unity 4 engine (namespace UnityEngine): the object model, messages and the
// members the game's scripts call. Unity itself is not rebuilt; Host.cs plays the engine's loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public string name
        {
            get { return (this is Component c ? c.gameObject : this).objectName; }
            set { (this is Component c ? c.gameObject : this).objectName = value; }
        }

        // Unity's destroyed objects compare equal to null.
        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b) || ((a is null || a.destroyed) && (b is null || b.destroyed));
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj)
        {
            // Removal happens at once here; Unity delays the actual destruction until after the
            // current Update loop, so the object still answers for the rest of that frame.
            if (obj is GameObject go) Host.Remove(go);
            else if (obj is Component c && !c.destroyed)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                Host.Call(c, "OnDestroy", null, out _);
            }
        }

        /// <summary>
        /// Only a GameObject is accepted here; Unity also takes a component and keeps its whole
        /// object.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).kept = true; }

        public static Object FindObjectOfType(Type type)
        {
            return Host.Live().SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
        }

        // Only prefabs from Resources.Load are instantiated: a live copy is built from the prefab.
        public static Object Instantiate(Object original)
        {
            GameObject prefab = (GameObject)original;
            return Host.Build(prefab.prefab, prefab.name + "(Clone)");
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal JsonElement prefab;
        internal bool kept;
        public Transform transform { get { return GetComponent<Transform>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public GameObject(string name = "GameObject") : this(name, true) { }

        internal GameObject(string name, bool live)
        {
            this.name = name;
            Add(typeof(Transform));
            if (live) Host.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = Add(type);
            Host.Call(c, "Awake", null, out _);
            return c;
        }

        // Creates the component as Unity's serializer leaves it, with its required components, without Awake.
        internal Component Add(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) is null) AddComponent(r.type);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            Host.Serialized(c);
            components.Add(c);
            return c;
        }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
        }
        public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }

        /// <summary>
        /// A tag that no object has gives null, as in Unity; a tag that is not defined also gives
        /// null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) { return Host.Live().FirstOrDefault(g => g.tag == tag); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

        public void SendMessage(string methodName) { Send(methodName, null); }
        public void SendMessage(string methodName, object value) { Send(methodName, new[] { value }); }

        void Send(string methodName, object[] args)
        {
            bool received = false;
            foreach (Component c in components.OfType<MonoBehaviour>().ToList())
                received |= Host.Call(c, methodName, args, out _);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(string methodName)
        {
            Host.Call(this, methodName, null, out object routine);
            return StartCoroutine((IEnumerator)routine);
        }

        // Runs to the first yield at once, as Unity does.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { routine = routine };
            if (c.Step()) coroutines.Add(c);
            return c;
        }
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal float wait;

        internal bool Tick(float deltaTime)
        {
            wait -= deltaTime;
            return wait > 0f || Step();
        }

        internal bool Step()
        {
            try
            {
                if (!routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return false;
            }
            // Any yield other than WaitForSeconds resumes on the next frame here; in Unity,
            // yielding a Coroutine waits until that coroutine has finished.
            wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
            return true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (!(parentTransform is null)) parentTransform.children.Remove(this);
                parentTransform = value;
                if (!(value is null)) value.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// Only a direct child's name matches here; Unity also accepts a slash-separated path
        /// through several levels.
        /// </summary>
        public Transform FindChild(string name) { return children.FirstOrDefault(t => t.name == name); }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
        public Material sharedMaterial { get { return material; } }
        public int sortingOrder;
    }

    public class Material : Object
    {
        public int renderQueue = 3000;
        public Texture mainTexture;
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public readonly int width, height;
        Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public Color[] GetPixels() { return (Color[])pixels.Clone(); }
        public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && x < width && y >= 0 && y < height) pixels[x + y * width] = color;
        }

        /// <summary>
        /// Does nothing here, since pixels are never sent to a GPU; in Unity, Apply uploads the
        /// changed pixels.
        /// </summary>
        public void Apply() { }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    [RequireComponent(typeof(Renderer))]
    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
    }

    public class BoxCollider : Behaviour { }

    public static class Resources
    {
        // Reads src/Resources/<path>.* copied beside the program: a .prefab is a JSON GameObject, other files are texts.
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string found = Directory.Exists(Path.GetDirectoryName(file))
                ? Directory.GetFiles(Path.GetDirectoryName(file), Path.GetFileName(file) + ".*").FirstOrDefault() : null;
            if (found == null) return null;
            string text = File.ReadAllText(found);
            if (found.EndsWith(".prefab"))
                return new GameObject(Path.GetFileName(path), false) { prefab = JsonDocument.Parse(text).RootElement };
            return new TextAsset { name = Path.GetFileName(path), text = text };
        }

        public static void UnloadUnusedAssets() { }
    }

    public static class Application
    {
        public static string loadedLevelName = "";

        public static void LoadLevel(string name)
        {
            foreach (GameObject go in Host.Live().Where(g => g.transform.parent is null && !g.kept).ToList()) Host.Remove(go);
            loadedLevelName = name;
            if (Host.Scenes.TryGetValue(name, out Action build)) build();
        }

        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

        public static void CaptureScreenshot(string filename, int superSize)
        {
            Debug.Log("Application.CaptureScreenshot: " + filename + " x" + superSize);
        }
    }

    public static class PlayerPrefs
    {
        // Kept in a file in the working folder, so saved data survives a restart.
        const string FileName = "PlayerPrefs.json";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs
        {
            get { return prefs ?? (prefs = File.Exists(FileName) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FileName)) : new Dictionary<string, string>()); }
        }

        internal static void Reload() { prefs = null; }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static string GetString(string key) { return Prefs.TryGetValue(key, out string v) ? v : ""; }
        public static void SetString(string key, string value) { Prefs[key] = value; }
        public static void DeleteAll() { Prefs.Clear(); }
        public static void Save() { File.WriteAllText(FileName, JsonSerializer.Serialize(Prefs)); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
    }

    public static class GUI
    {
        internal static bool inOnGUI;

        public static void Label(Rect position, string text, GUIStyle style)
        {
            if (!inOnGUI) throw new ArgumentException("You can only call GUI functions from inside OnGUI.");
            // Nothing is drawn here: the text goes to the console, and position and style are
            // ignored.
            Console.WriteLine(text);
        }
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Color textColor;
        public Texture2D background;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public class Gyroscope
    {
        public bool enabled;
        public Vector3 gravity;
        public Vector3 rotationRateUnbiased;
    }

    // The device's values: the host sets them.
    public static class Input
    {
        public static Gyroscope gyro = new Gyroscope();
    }

    public static class SystemInfo
    {
        public static bool supportsGyroscope = true;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 640 by 1136 unless the host changes them; Unity reports the real screen.
        /// </summary>
        public static int width = 640, height = 1136;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>
        /// Never returns max exactly, because NextDouble stays below 1; Unity's float Range
        /// includes max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public sealed class HideInInspector : Attribute { }

    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }
}
