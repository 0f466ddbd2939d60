// Stand-in for the Unity engine: objects, components and their life cycle. Plain C#, no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        internal Object Copy() => (Object)MemberwiseClone();

        public static void Destroy(Object obj, float t = 0f) => Host.Destroy(obj, t);

        public static void DontDestroyOnLoad(Object obj) => ((obj as Component)?.gameObject ?? (GameObject)obj).keep = true;

        public static T Instantiate<T>(T original) where T : Object => Host.Clone(original, null, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Host.Clone(original, position, rotation);

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        /// <summary>
        /// Only components are searched here, so asking for GameObject finds nothing, unlike Unity,
        /// which also returns GameObjects.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true, keep, asset;
        public string tag = "Untagged";

        public Transform transform { get; private set; }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            this.components.Add(transform);
            Host.objects.Add(this);
            foreach (var type in components) AddComponent(type);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only a whole-name match is tried here, whereas Unity also accepts a path of names joined
        /// by slashes.
        /// </summary>
        public static GameObject Find(string name) => Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public void SetActive(bool value)
        {
            var all = Hierarchy().ToList();
            var was = all.Select(g => g.activeInHierarchy).ToList();
            active = value;
            for (int i = 0; i < all.Count; i++)
            {
                if (all[i].activeInHierarchy == was[i]) continue;
                foreach (var c in all[i].components.ToArray())
                {
                    if (value) c.Wake();
                    else if (c.awoken && c.Enabled) c.Call("OnDisable");
                }
            }
        }

        internal IEnumerable<GameObject> Hierarchy() =>
            new[] { this }.Concat(transform.children.ToArray().SelectMany(t => t.gameObject.Hierarchy()));

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(need.type) == null) AddComponent(need.type);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Host.Woken(c);
            return c;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() =>
            Hierarchy().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

        public bool CompareTag(string other) => tag == other;

        public void SendMessage(string method, object value = null)
        {
            if (!activeInHierarchy) return;
            foreach (var c in components.ToArray()) if (c is MonoBehaviour) c.Call(method, value);
        }

        public void BroadcastMessage(string method, object value = null)
        {
            foreach (var g in Hierarchy()) g.SendMessage(method, value);
        }
    }

    public class Component : Object
    {
        internal bool awoken, startCalled;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        internal bool Enabled => !(this is Behaviour b) || b.enabled;
        internal bool Live => awoken && !destroyed && Enabled && gameObject.activeInHierarchy;

        public bool CompareTag(string other) => gameObject.CompareTag(other);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public void SendMessage(string method, object value = null) => gameObject.SendMessage(method, value);
        public void BroadcastMessage(string method, object value = null) => gameObject.BroadcastMessage(method, value);

        // Awake once, then OnEnable, when the object is (or becomes) active outside a scene load.
        internal void Wake()
        {
            if (Host.loading || destroyed || gameObject.asset || !gameObject.activeInHierarchy) return;
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            if (Enabled) Call("OnEnable");
        }

        internal void Call(string method, object value = null) => Host.Call(this, method, value);
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awoken && gameObject.activeInHierarchy) Call(value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Unlike Unity, which refuses to start a coroutine on an inactive object and logs an
        /// error, this stub runs the first step anyway, and Tick drops the coroutine later.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Host.routines.Add(coroutine);
            coroutine.Next();
            return coroutine;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        float resumeTime;
        int resumeFrame;

        internal void Next()
        {
            if (!routine.MoveNext())
            {
                Host.routines.Remove(this);
                return;
            }
            resumeFrame = Time.frameCount + 1;
            resumeTime = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
        }

        // Stops with its owner's object; resumes on the first frame its wait is over.
        internal void Tick()
        {
            if (owner == null || !owner.gameObject.activeInHierarchy) Host.routines.Remove(this);
            else if (Time.frameCount >= resumeFrame && Time.time >= resumeTime) Next();
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class SerializeField : Attribute { }
    public class ExecuteInEditMode : Attribute { }

    public class RequireComponent : Attribute
    {
        internal Type type;
        public RequireComponent(Type type) { this.type = type; }
    }
}
