// Stand-in for the Unity 4 engine (UnityEngine.dll), which cannot run here: a plain engine with
// the members the project's scripts call. Objects live in the loaded scene; a frame runs in
// Unity's order (Start, mouse events, Update, Invoke, animation/particles/audio, OnGUI, level
// load); messages are found by name, private ones included. There is no renderer, no audio output
// and no physics engine. `Engine` is the stand-in's own: the host's way to register and load
// levels and to run frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
        static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        internal static string pending;

        public static void RegisterLevel(string name, Action build) { levels[name] = build; }

        /// <summary>Replaces the scene with the level that the builder registered under name.</summary>
        public static void Load(string name)
        {
            foreach (var root in roots.ToArray()) Object.Destroy(root.gameObject);
            invokes.Clear();
            pending = null;
            Application.loadedLevelName = name;
            levels[name]();
        }

        /// <summary>One frame of 1/30 s.</summary>
        public static void Frame()
        {
            Time.deltaTime = 1f / 30f;
            Time.time += Time.deltaTime;
            foreach (var b in All<MonoBehaviour>().Where(b => !b.started))
                if (Live(b)) { b.started = true; b.Call("Start"); }
            RaycastHit hit;
            if (Input.GetMouseButtonDown(0) && Camera.main != null)
            {
                var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray.origin, ray.direction, out hit))
                {
                    hit.collider.gameObject.SendMessage("OnMouseDown");
                    // OnMouseOver is sent only on the frame of a press; Unity sends it on every
                    // frame the pointer rests on the collider.
                    hit.collider.gameObject.SendMessage("OnMouseOver");
                }
            }
            foreach (var b in All<MonoBehaviour>().Where(b => b.started))
                if (Live(b)) b.Call("Update");
            foreach (var i in invokes.Where(i => i.Item3 <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (i.Item1) i.Item1.Call(i.Item2);
            }
            foreach (var c in All<Component>()) c.Tick(Time.deltaTime);
            foreach (var b in All<MonoBehaviour>()) if (Live(b)) b.Call("OnGUI");
            if (pending != null) Load(pending);
            Input.Clear();
        }

        static bool Live(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

        /// <summary>Components of type T on the scene's active objects, in hierarchy order.</summary>
        internal static List<T> All<T>() where T : Component
        {
            var found = new List<T>();
            foreach (var root in roots.ToArray())
                if (root.gameObject.activeSelf) found.AddRange(root.gameObject.GetComponentsInChildren<T>(false));
            return found;
        }

        internal static IEnumerable<GameObject> Walk(Transform t)
        {
            yield return t.gameObject;
            foreach (var child in t.children.ToArray())
                foreach (var go in Walk(child)) yield return go;
        }

        internal static MethodInfo Find(Type type, string name)
        {
            for (; type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
                    | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) return m;
            }
            return null;
        }

        /// <summary>Awake on the first activation, then OnEnable, for an object that became active
        /// (OnDisable when it went inactive), down through its active children.</summary>
        internal static void Activated(GameObject go, bool active)
        {
            foreach (var b in go.GetComponents<MonoBehaviour>())
            {
                if (active) Wake(b);
                else if (b.enabled && b.awoken) b.Call("OnDisable");
            }
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Activated(child.gameObject, active);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken) { b.awoken = true; b.Call("Awake"); }
            if (b && b.enabled) b.Call("OnEnable");
        }
    }

    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Dead(o); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// This removes the object at once and calls neither OnDisable nor OnDestroy. Unity delays
        /// destruction until after the current Update loop and sends both.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!Dead(obj)) obj.Remove();
        }

        internal virtual void Remove() { destroyed = true; }

        public static T[] FindObjectsOfType<T>() where T : Component { return Engine.All<T>().ToArray(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        internal virtual void Tick(float deltaTime) { }

        internal override void Remove()
        {
            gameObject.components.Remove(this);
            base.Remove();
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                var b = this as MonoBehaviour;
                if (b != null && b.awoken && gameObject.activeInHierarchy) b.Call(value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time) { Engine.invokes.Add(Tuple.Create(this, methodName, Time.time + time)); }

        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.Item1 == this && i.Item2 == methodName); }

        internal void Call(string method)
        {
            var m = Engine.Find(GetType(), method);
            // A returned IEnumerator is dropped here, so a Start or other message written as a
            // coroutine runs none of its body. Unity runs such a method as a coroutine.
            if (m != null) m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        /// <summary>
        /// Any string is accepted here. Unity throws when the tag is not defined in the project.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.roots.Add(transform);
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool parentActive = transform.parent == null || transform.parent.gameObject.activeInHierarchy;
            active = value;
            if (parentActive) Engine.Activated(this, value);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>Adds the [RequireComponent] types first; on an active object the new behaviour
        /// gets Awake and OnEnable at once, as in Unity.</summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            var b = c as MonoBehaviour;
            if (b != null && activeInHierarchy) Engine.Wake(b);
            return c;
        }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            var found = new List<T>();
            foreach (var go in Engine.Walk(transform))
                if (includeInactive || go.activeInHierarchy) found.AddRange(go.GetComponents<T>());
            return found.ToArray();
        }

        /// <summary>Calls the method on every behaviour of this object that has it.</summary>
        public void SendMessage(string methodName)
        {
            // A name that no behaviour has is skipped silently. Unity's SendMessage logs an error
            // by default when nothing receives it.
            foreach (var b in GetComponents<MonoBehaviour>()) b.Call(methodName);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.roots.ToArray().SelectMany(Engine.Walk).FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
        }

        /// <summary>Names from the root joined by '/'. Unlike Unity's, it finds inactive objects too.</summary>
        public static GameObject Find(string name)
        {
            var parts = name.Split('/');
            var t = Engine.roots.FirstOrDefault(r => r.name == parts[0]);
            for (int i = 1; i < parts.Length && t != null; i++) t = t.FindChild(parts[i]);
            return t == null ? null : t.gameObject;
        }

        internal override void Remove()
        {
            foreach (var child in transform.children.ToArray()) child.gameObject.Remove();
            foreach (var c in components.ToArray()) c.Remove();
            transform.parent = null;
            base.Remove();
        }
    }

    public sealed class Transform : Component
    {
        Transform mParent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        /// <summary>Setting it keeps localPosition (the host's use).</summary>
        public Transform parent
        {
            get { return mParent; }
            set
            {
                (ReferenceEquals(mParent, null) ? Engine.roots : mParent.children).Remove(this);
                mParent = value;
                if (!ReferenceEquals(value, null)) value.children.Add(this);
                else if (!destroyed) Engine.roots.Add(this);
            }
        }

        /// <summary>The parent's position plus localPosition: no rotation, scale not inherited.</summary>
        public Vector3 position
        {
            get { return mParent == null ? localPosition : mParent.position + localPosition; }
            set { localPosition = mParent == null ? value : value - mParent.position; }
        }

        public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }
    }
}
