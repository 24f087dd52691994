// A plain stand-in for the Unity engine, which can't run here: objects, components, the life cycle,
// scenes, time and input, with only what the game's scripts and the example host call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // The host's side of the engine: it registers scenes and runs frames of 1/60 s.
    public static class Engine
    {
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static int scene = -1, pending = -1;
        internal static bool building;
        public static List<GameObject> objects = new List<GameObject>();

        public static void AddScene(string name, Action build) => scenes.Add((name, build));
        internal static int IndexOf(string name) => scenes.FindIndex(s => s.name == name);
        internal static string SceneName => scene < 0 ? null : scenes[scene].name;
        internal static void Destroy(GameObject g) => destroyed.Add(g);

        public static List<GameObject> Live() => objects.Where(g => g.activeInHierarchy).ToList();
        public static List<T> Live<T>() => Live().SelectMany(g => g.components).OfType<T>().ToList();

        static void Call(MonoBehaviour b, string method) =>
            b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);

        internal static void AwakeAll()
        {
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
                if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
        }

        public static void Frame()
        {
            if (pending >= 0)
            {
                scene = pending;
                pending = -1;
                objects = new List<GameObject>();
                destroyed.Clear();
                building = true;
                scenes[scene].build();
                building = false;
                AwakeAll();
            }
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
                if (b.enabled && !b.started) { b.started = true; Call(b, "Start"); }
            // FixedUpdate and the Rigidbody step run once per frame in this stub and not at all
            // while timeScale is 0, whereas Unity runs fixed steps on their own clock, 0.02 s by
            // default, zero or more times per frame.
            if (Time.timeScale > 0)
            {
                foreach (MonoBehaviour b in Live<MonoBehaviour>())
                    if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "FixedUpdate");
                // Bodies in this stub only move by velocity times deltaTime; Unity's physics also
                // applies gravity by default and resolves collisions.
                foreach (Rigidbody rb in Live<Rigidbody>())
                    rb.transform.position += rb.velocity * Time.deltaTime;
            }
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
                if (b.enabled && b.started && b.gameObject.activeInHierarchy) Call(b, "Update");
            foreach (GameObject g in destroyed) Remove(g);
            destroyed.Clear();
            Input.pressed.Clear();
        }

        static void Remove(GameObject g)
        {
            objects.Remove(g);
            g.parent?.children.Remove(g);
            foreach (GameObject child in g.children.ToList()) Remove(child);
        }
    }

    public class Object
    {
        public string name;

        public static T FindObjectOfType<T>() where T : Component => Engine.Live<T>().FirstOrDefault();

        public static void Destroy(GameObject obj) => Engine.Destroy(obj);

        // Copies the object, its children and their components; references into the copied
        // hierarchy are pointed at the copy's own parts, and assets stay shared.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = Copy(original, null, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out object part)) f.SetValue(c, part);
            Engine.AwakeAll();
            return copy;
        }

        static GameObject Copy(GameObject original, GameObject parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(original.name, parent) { tag = original.tag, activeSelf = original.activeSelf };
            map[original] = copy;
            copy.transform.position = original.transform.position;
            copy.transform.localEulerAngles = original.transform.localEulerAngles;
            foreach (Component c in original.components)
            {
                var part = (Component)c.MemberwiseClone();
                map[c] = part;
                copy.components.Add(part);
            }
            foreach (GameObject child in original.children) Copy(child, copy, map);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform = new Transform();
        public readonly GameObject parent;
        public readonly List<GameObject> children = new List<GameObject>();
        public readonly List<Component> components = new List<Component>();

        // Made while no scene is loaded, the object belongs to none and serves as a prefab.
        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
            parent?.children.Add(this);
            if (Engine.scene >= 0) Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (parent == null || parent.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value && !Engine.building) Engine.AwakeAll();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : Component =>
            GetComponent<T>() ?? children.Where(c => c.activeInHierarchy)
                .Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 localEulerAngles;

        public Quaternion rotation
        {
            get => Quaternion.Euler(localEulerAngles);
            set => localEulerAngles = value.eulerAngles;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>
        /// deltaTime is a fixed 1/60 s scaled by timeScale in this stub; Unity measures it from the
        /// real frame time.
        /// </summary>
        public static float deltaTime => timeScale / 60f;
    }

    // The host sets the axes held and the buttons pressed; a press lasts one frame.
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<string> pressed = new HashSet<string>();
        /// <summary>
        /// GetAxis returns the held value at once in this stub, as GetAxisRaw does, while Unity's
        /// GetAxis smooths keyboard and joystick input.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    // A load takes effect at the start of the next frame.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.pending = Engine.IndexOf(sceneName);
        public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.scene, name = Engine.SceneName };
    }
}
