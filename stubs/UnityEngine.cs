// Stand-in for the Unity engine, which cannot run here. Not Unity: only the members the game's
// scripts call, plus Engine, the little a host needs to drive them (load scenes, advance simulated
// time in fixed steps, find objects). It holds the objects, calls the messages Unity calls (Awake,
// OnEnable, Start, Update, OnDisable, and SendMessage for the rest) and runs coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal virtual bool Alive => !destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) =>
            ReferenceEquals(a, b) || (a is null || !a.Alive) && (b is null || !b.Alive);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) Engine.Destroy(go);
            else if (obj is Component c) Engine.DestroyComponent(c);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            if (target is GameObject go) go.kept = true;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy =>
            active && Alive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.Refresh(this);
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Refresh(this);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        // Only active objects are searched, this one first, then its children depth first.
        public T GetComponentInChildren<T>() where T : class =>
            !activeInHierarchy ? null : GetComponent<T>()
                ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        // Calls the named method on every script of an active object, with value if it takes one.
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(script, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal override bool Alive => !destroyed && gameObject.Alive;
        public Transform transform => gameObject.transform;
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        // Without rotation or scale, the world position is the parent's plus the local offset.
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            Engine.Refresh(gameObject);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, enabledNow, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            Engine.Resume(coroutine);
            return coroutine;
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double wakeAt;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// The host's side of the stand-in: not a Unity class.
    /// </summary>
    public static class Engine
    {
        public const float fixedDeltaTime = 0.02f;
        /// <summary>Every live object, as the hierarchy window lists them.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static bool loading;
        static long steps;

        public static double time => steps * (double)fixedDeltaTime;

        /// <summary>Destroys every object, as a quit would, and sets the clock back to 0.</summary>
        public static void Reset()
        {
            foreach (var go in objects.Where(o => o.transform.parent == null).ToList()) Destroy(go);
            coroutines.Clear();
            steps = 0;
            Input.touches = new Touch[0];
        }

        /// <summary>
        /// Destroys what is not kept, builds the scene with messages held back, as Unity sets the
        /// serialized fields first, then wakes the active objects.
        /// </summary>
        public static void Load(Action buildScene)
        {
            foreach (var go in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) Destroy(go);
            loading = true;
            try { buildScene(); }
            finally { loading = false; }
            foreach (var go in objects.Where(o => o.transform.parent == null).ToList()) Refresh(go);
        }

        /// <summary>One step, a frame at the fixed rate: pending Starts, Update, then the coroutines that are due.</summary>
        public static void Step()
        {
            foreach (var script in Scripts()) if (script.enabledNow && !script.started) { script.started = true; Call(script, "Start"); }
            foreach (var script in Scripts()) if (script.enabledNow) Call(script, "Update");
            steps++;
            foreach (var coroutine in coroutines.ToList())
                if (coroutines.Contains(coroutine) && coroutine.wakeAt <= time + 1e-6) Resume(coroutine);
        }

        public static void Advance(float seconds)
        {
            for (long n = (long)Math.Round(seconds / fixedDeltaTime); n > 0; n--) Step();
        }

        /// <summary>The first T on a live object, active or not, of that name when one is given.</summary>
        public static T Find<T>(string name = null) where T : class =>
            objects.Where(o => name == null || o.name == name).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

        static List<MonoBehaviour> Scripts() => objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        internal static void Resume(Coroutine coroutine)
        {
            if (coroutine.routine.MoveNext())
                coroutine.wakeAt = time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            else
                coroutines.Remove(coroutine);
        }

        // Awake the first time the object is active, then OnEnable or OnDisable on a change of state;
        // deactivating stops the script's coroutines. Children follow their parent.
        internal static void Refresh(GameObject go)
        {
            if (loading) return;
            foreach (var script in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!script.Alive) continue;
                if (go.activeInHierarchy && !script.awoken) { script.awoken = true; Call(script, "Awake"); }
                if (script.Alive && go.activeInHierarchy && !script.enabledNow) { script.enabledNow = true; Call(script, "OnEnable"); }
                else if (!go.activeInHierarchy) Disable(script);
            }
            foreach (var child in go.transform.children.ToList()) Refresh(child.gameObject);
        }

        static void Disable(MonoBehaviour script)
        {
            if (!script.enabledNow) return;
            script.enabledNow = false;
            coroutines.RemoveAll(c => c.owner == script);
            Call(script, "OnDisable");
        }

        internal static void Destroy(GameObject go)
        {
            if (go.destroyed) return;
            foreach (var child in go.transform.children.ToList()) Destroy(child.gameObject);
            foreach (var script in go.components.OfType<MonoBehaviour>().ToList()) Disable(script);
            go.destroyed = true;
            go.transform.parent?.children.Remove(go.transform);
            objects.Remove(go);
        }

        internal static void DestroyComponent(Component component)
        {
            if (component is MonoBehaviour script) Disable(script);
            component.destroyed = true;
            component.gameObject.components.Remove(component);
        }

        // Unity finds its messages by name, public or private.
        internal static void Call(MonoBehaviour script, string name, object value = null)
        {
            var method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try { method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
    }
}
