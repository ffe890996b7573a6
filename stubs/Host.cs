// Stand-in for the part of the Unity host that runs the scripts: the scene's objects, frames
// (Start, Update, coroutines, OnGUI), messages to private and inherited methods, building objects
// from prefab JSON, and setting serialized fields by name as the inspector does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>Scene builders, run by Application.LoadLevel after the old scene's objects go.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        internal static IEnumerable<GameObject> Live() { return objects.ToList(); }

        internal static void Remove(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToList()) Remove(child.gameObject);
            foreach (Component c in go.components.ToList()) Host.Call(c, "OnDestroy", null, out _);
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            go.transform.parent = null;
            objects.Remove(go);
        }

        /// <summary>Calls the named method, private or inherited; one with no parameter takes a call with a value.
        /// What it throws is logged, as Unity does.</summary>
        internal static bool Call(object target, string name, object[] args, out object result)
        {
            result = null;
            List<MethodInfo> methods = new List<MethodInfo>();
            for (Type t = target.GetType(); t != null; t = t.BaseType)
                methods.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
            MethodInfo method = methods.FirstOrDefault(m => m.GetParameters().Length == (args?.Length ?? 0))
                                ?? methods.FirstOrDefault(m => m.GetParameters().Length == 0);
            if (method == null) return false;
            try
            {
                result = method.Invoke(target, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute))) yield return f;
        }

        static bool IsSerializableClass(Type t) { return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false); }

        /// <summary>Leaves the fields as Unity's serializer does: no null strings, arrays and lists of instances.</summary>
        internal static void Serialized(object target)
        {
            foreach (FieldInfo f in Fields(target.GetType()))
            {
                object value = f.GetValue(target);
                // A null List<T> field, or a null field of a [Serializable] class type, stays null
                // here, whereas Unity's serializer gives an empty list or a new instance.
                if (f.FieldType == typeof(string) && value == null) f.SetValue(target, "");
                else if (f.FieldType.IsArray && IsSerializableClass(f.FieldType.GetElementType()))
                {
                    Array array = (Array)value ?? Array.CreateInstance(f.FieldType.GetElementType(), 0);
                    for (int i = 0; i < array.Length; i++)
                        if (array.GetValue(i) == null) array.SetValue(New(f.FieldType.GetElementType()), i);
                    f.SetValue(target, array);
                }
                else if (f.FieldType.IsArray && value == null) f.SetValue(target, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            }
        }

        static object New(Type type)
        {
            object o = Activator.CreateInstance(type, true);
            Serialized(o);
            return o;
        }

        /// <summary>Sets a serialized field by name, as the inspector does.</summary>
        public static void Set(object target, string field, object value)
        {
            Fields(target.GetType()).First(f => f.Name == field).SetValue(target, value);
        }

        /// <summary>Builds a live object from prefab JSON: {"name", "tag", "children": {name: node},
        /// "ComponentType": {field: value}}. An object field names its object by path from the root,
        /// an asset field names its Resources path. Awake runs once every field is set.</summary>
        public static GameObject Build(string json)
        {
            JsonElement node = JsonDocument.Parse(json).RootElement;
            return Build(node, node.TryGetProperty("name", out JsonElement n) ? n.GetString() : "GameObject");
        }

        internal static GameObject Build(JsonElement node, string name)
        {
            List<(Component, JsonElement)> made = new List<(Component, JsonElement)>();
            GameObject root = Create(node, name, made);
            foreach ((Component c, JsonElement fields) in made) SetFields(c, fields, root);
            // OnEnable is never called here; Unity calls it right after Awake for each enabled
            // behaviour.
            foreach ((Component c, JsonElement _) in made) Host.Call(c, "Awake", null, out _);
            return root;
        }

        static GameObject Create(JsonElement node, string name, List<(Component, JsonElement)> made)
        {
            GameObject go = new GameObject(name);
            foreach (JsonProperty p in node.EnumerateObject())
            {
                if (p.Name == "tag") go.tag = p.Value.GetString();
                else if (p.Name == "children")
                    foreach (JsonProperty child in p.Value.EnumerateObject())
                        Create(child.Value, child.Name, made).transform.parent = go.transform;
                else if (p.Name != "name")
                {
                    Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(p.Name) ?? a.GetType("UnityEngine." + p.Name)).First(t => t != null);
                    made.Add((go.GetComponent(type) ?? go.Add(type), p.Value));
                }
            }
            return go;
        }

        static object Convert(JsonElement value, Type type, object current, GameObject root)
        {
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = root;
                foreach (string part in value.GetString().Split('/', StringSplitOptions.RemoveEmptyEntries))
                    go = go.transform.FindChild(part).gameObject;
                return type == typeof(GameObject) ? go : go.GetComponent(type);
            }
            if (typeof(Object).IsAssignableFrom(type)) return Resources.Load(value.GetString());
            if (type.IsEnum) return Enum.Parse(type, value.GetString());
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                Array array = Array.CreateInstance(element, value.GetArrayLength());
                int i = 0;
                foreach (JsonElement e in value.EnumerateArray())
                    array.SetValue(Convert(e, element, IsSerializableClass(element) ? New(element) : null, root), i++);
                return type.IsArray ? array : Activator.CreateInstance(type, array);
            }
            if (value.ValueKind == JsonValueKind.Object) return SetFields(current ?? New(type), value, root);
            return value.Deserialize(type);
        }

        static object SetFields(object target, JsonElement fields, GameObject root)
        {
            foreach (JsonProperty p in fields.EnumerateObject())
            {
                FieldInfo f = Fields(target.GetType()).First(x => x.Name == p.Name);
                f.SetValue(target, Convert(p.Value, f.FieldType, f.GetValue(target), root));
            }
            return target;
        }

        /// <summary>One frame: Start where not yet run, Update, coroutines, then OnGUI, for enabled behaviours.</summary>
        public static void Frame(float deltaTime = 0.02f)
        {
            // Each frame here calls only Start, Update, coroutine steps and OnGUI; Unity also
            // calls FixedUpdate and LateUpdate, which these frames never reach.
            Time.deltaTime = deltaTime;
            List<MonoBehaviour> behaviours = Live().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.destroyed && b.enabled && !b.started))
            {
                b.started = true;
                Call(b, "Start", null, out _);
            }
            IEnumerable<MonoBehaviour> running = behaviours.Where(b => b.started && !b.destroyed && b.enabled);
            foreach (MonoBehaviour b in running) Call(b, "Update", null, out _);
            foreach (MonoBehaviour b in running) b.coroutines.RemoveAll(c => !c.Tick(deltaTime));
            GUI.inOnGUI = true;
            foreach (MonoBehaviour b in running) Call(b, "OnGUI", null, out _);
            GUI.inOnGUI = false;
        }

        /// <summary>Runs frames for the given seconds.</summary>
        public static void Run(float seconds)
        {
            // Time advances a fixed 0.02 seconds per frame, so Run(1f) gives about 50 frames;
            // Unity's deltaTime follows real frame times.
            for (float t = 0f; t < seconds; t += 0.02f) Frame();
        }

        /// <summary>Quits and starts the program again: no objects, the device's defaults, the saved prefs read anew.</summary>
        public static void Restart()
        {
            // Prefs set but not saved are lost when the file is read again, whereas Unity writes
            // PlayerPrefs to disk on quitting; screen size and gyroscope support come back as
            // fixed values, not the device's.
            objects.ToList().ForEach(g => { g.destroyed = true; g.components.ForEach(c => c.destroyed = true); });
            objects.Clear();
            Application.loadedLevelName = "";
            AdsManager.instance = null;
            DevConnector.Instance = null;
            Input.gyro = new Gyroscope();
            SystemInfo.supportsGyroscope = true;
            Screen.width = 640;
            Screen.height = 1136;
            PlayerPrefs.Reload();
        }
    }
}
