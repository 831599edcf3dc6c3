// Stand-in for the Unity engine's object model (UnityEngine), which these machines lack: the members that src/
// calls, run the way the engine would, plus Host, through which the host program drives frames, scenes, input
// and physics messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Copies a GameObject with its children and components; references inside the copied tree point
        /// at the copies. The copy joins the scene and starts like any other object.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>();
            var copy = original.CloneTree(map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component c && c is not Transform) c.CopyFieldsTo((Component)pair.Value, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>Takes the object and its children out of the scene; its pending Invokes are dropped.</summary>
        public static void Destroy(GameObject obj)
        {
            obj.LeaveScene();
            Host.invokes.RemoveAll(i => !i.target.gameObject.inScene);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true;
        bool active = true;

        /// <summary>A new object joins the loaded scene, as in the engine.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>The first T on this object or its children, depth first, on active objects only.</summary>
        public T GetComponentInChildren<T>() where T : Component => Tree().OfType<T>().FirstOrDefault();
        internal IEnumerable<Component> Tree() => !activeInHierarchy ? Enumerable.Empty<Component>()
            : components.Concat(transform.children.SelectMany(child => child.gameObject.Tree()));

        /// <summary>Calls the method of that name, public or not, on each script of this object, if it is active.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!inScene || !activeInHierarchy) return;
            foreach (var c in components.OfType<MonoBehaviour>().ToList()) Host.Call(c, methodName, value);
        }

        public static GameObject FindGameObjectWithTag(string tag) =>
            Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        internal void LeaveScene()
        {
            inScene = false;
            Host.objects.Remove(this);
            foreach (var child in transform.children) child.gameObject.LeaveScene();
        }

        internal GameObject CloneTree(Dictionary<object, object> map)
        {
            var copy = new GameObject(name) { tag = tag, active = active };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.rotation = transform.rotation;
            foreach (var c in components.Where(c => c is not Transform)) map[c] = copy.AddComponent(c.GetType());
            foreach (var child in transform.children) child.gameObject.CloneTree(map).transform.SetParent(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public bool CompareTag(string tag) => gameObject.tag == tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();

        /// <summary>Copies the fields that the component's own types declare, as Instantiate does.</summary>
        internal void CopyFieldsTo(Component copy, Dictionary<object, object> map)
        {
            for (var type = GetType(); type != typeof(Component); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = f.GetValue(this);
                    f.SetValue(copy, value != null && map.TryGetValue(value, out var mapped) ? mapped : value);
                }
        }
    }

    public class Transform : Component, IEnumerable
    {
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>Keeps the local position, so the child moves with its new parent.</summary>
        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public void Rotate(Vector3 eulers) => rotation = Quaternion.Euler(rotation.eulerAngles + eulers);

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));
        public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(i => i.target == this && i.method == methodName);
        public static void print(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// The host's side of the stand-in: it registers what builds each scene, runs frames, sets the input of the
    /// next frame, delivers physics messages and reads what Application was asked to do.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static int? pendingLevel;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>What builds the scene of each build index: code that creates its objects.</summary>
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        public static IReadOnlyList<GameObject> Objects => objects;
        public static string openedURL;
        public static bool quit;
        public static string prefsFile { get => PlayerPrefs.file; set { PlayerPrefs.file = value; PlayerPrefs.values = null; } }

        /// <summary>Empties the scene and what the engine and Application hold, for a fresh start.</summary>
        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            scenes.Clear();
            keysDown.Clear();
            keysUp.Clear();
            Input.touches = new Touch[0];
            pendingLevel = null;
            openedURL = null;
            quit = false;
            Time.time = 0;
            Time.timeScale = 1;
            Screen.width = 1080;
            Screen.height = 2400;
        }

        /// <summary>
        /// One frame of step seconds: a pending LoadLevel first; then, on each script of each active object, Awake
        /// once, Start once, FixedUpdate and Update; then the Invokes that are due. The input set for it is cleared.
        /// </summary>
        public static void Frame(float step = 1f / 60)
        {
            if (pendingLevel is int level)
            {
                pendingLevel = null;
                objects.Clear();
                invokes.Clear();
                scenes[level]();
            }
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var phase in new[] { "Awake", "Start", "FixedUpdate", "Update" })
                foreach (var c in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
                {
                    if (!c.gameObject.inScene || !c.gameObject.activeInHierarchy) continue;
                    if (phase == "Awake" && !c.awoken) { c.awoken = true; Call(c, phase); }
                    else if (phase == "Start" && c.enabled && !c.started) { c.started = true; Call(c, phase); }
                    else if (phase != "Awake" && phase != "Start" && c.enabled && c.started) Call(c, phase);
                }
            foreach (var due in invokes.Where(i => i.due <= Time.time).ToList())
                if (invokes.Remove(due)) Call(due.target, due.method);
            keysDown.Clear();
            keysUp.Clear();
            Input.touches = new Touch[0];
        }

        /// <summary>
        /// What physics delivers when a and b touch: OnTriggerEnter with the other's collider, or OnCollisionEnter
        /// when collision is set, to both objects; nothing when either has no enabled collider.
        /// </summary>
        public static void Contact(GameObject a, GameObject b, bool collision = false)
        {
            var colliderA = a.Tree().OfType<Collider>().FirstOrDefault(c => c.enabled);
            var colliderB = b.Tree().OfType<Collider>().FirstOrDefault(c => c.enabled);
            if (colliderA == null || colliderB == null) return;
            a.SendMessage(collision ? "OnCollisionEnter" : "OnTriggerEnter", collision ? new Collision(colliderB) : colliderB);
            b.SendMessage(collision ? "OnCollisionEnter" : "OnTriggerEnter", collision ? new Collision(colliderA) : colliderA);
        }

        internal static void Call(Component target, string method, object value = null)
        {
            var key = (target.GetType(), method);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}
