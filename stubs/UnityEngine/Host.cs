// Stand-in for the Unity engine: the player loop, scenes, time, randomness, saved settings.
// Host is this stand-in's own entry: the example and the tests register scenes and run frames with it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> routines = new List<Coroutine>();
        static List<(Object target, float time)> doomed = new List<(Object, float)>();
        static List<(string name, Action build)> scenes = new List<(string, Action)>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static List<Component> pending;
        internal static object nextScene;
        internal static int sceneIndex;

        internal static bool loading => pending != null;

        // A clean world: no objects, scenes, saved settings or time.
        public static void Reset()
        {
            foreach (var g in objects.ToArray()) Kill(g);
            routines.Clear();
            doomed.Clear();
            scenes.Clear();
            nextScene = null;
            PlayerPrefs.DeleteAll();
            Time.time = Time.realtimeSinceStartup = 0f;
            Time.timeScale = 1f;
            Time.fixedDeltaTime = 0.02f;
            Time.frameCount = 0;
            AudioListener.volume = 1f;
        }

        public static void Scene(string name, Action build) => scenes.Add((name, build));

        // Builds objects as a scene load does: Awake and OnEnable come after every object is set up.
        public static void Build(Action build)
        {
            pending = new List<Component>();
            try { build(); }
            finally
            {
                var built = pending;
                pending = null;
                foreach (var c in built) c.Wake();
            }
        }

        // A prefab: kept out of the world, it only lives through Instantiate.
        public static GameObject Prefab(GameObject go)
        {
            foreach (var g in go.Hierarchy())
            {
                g.asset = true;
                objects.Remove(g);
            }
            return go;
        }

        public static void Load(object scene)
        {
            foreach (var g in objects.ToArray()) if (!g.keep && g.transform.parent == null) Kill(g);
            sceneIndex = scene is int index ? index : scenes.FindIndex(s => s.name == (string)scene);
            Build(scenes[sceneIndex].build);
        }

        public static void Frame(float deltaTime = 1f / 60f)
        {
            if (nextScene != null)
            {
                object next = nextScene;
                nextScene = null;
                Load(next);
            }
            Time.frameCount++;
            Time.unscaledDeltaTime = deltaTime;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += deltaTime;
            foreach (var b in Live()) if (b.Live && !b.startCalled) { b.startCalled = true; b.Call("Start"); }
            // No FixedUpdate calls or physics steps run in this loop, unlike Unity's player loop.
            foreach (var b in Live()) if (b.Live && b.startCalled) b.Call("Update");
            foreach (var r in routines.ToArray()) r.Tick();
            foreach (var b in Live()) if (b.Live && b.startCalled) b.Call("LateUpdate");
            foreach (var d in doomed.ToArray())
            {
                if (d.time > Time.time) continue;
                doomed.Remove(d);
                Kill(d.target);
            }
        }

        // Frames for that many seconds of game time; in real time too when asked, as a player runs them.
        public static void Run(float seconds, float deltaTime = 1f / 60f, bool realTime = false)
        {
            for (int i = (int)Math.Round(seconds / deltaTime); i > 0; i--)
            {
                Frame(deltaTime);
                if (realTime) System.Threading.Thread.Sleep((int)(deltaTime * 1000));
            }
        }

        static List<Behaviour> Live() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Behaviour>().ToList();

        internal static void Woken(Component c)
        {
            if (loading) pending.Add(c);
            else c.Wake();
        }

        internal static void Destroy(Object target, float delay) => doomed.Add((target, Time.time + delay));

        static void Kill(Object target)
        {
            if (target.destroyed) return;
            if (target is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray()) Kill(child.gameObject);
                foreach (var c in go.components.ToArray()) Kill(c);
                go.transform.parent?.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (target is Component c)
            {
                if (c.awoken && c.Enabled && c.gameObject.activeInHierarchy) c.Call("OnDisable");
                if (c.awoken) c.Call("OnDestroy");
                c.gameObject.components.Remove(c);
            }
            target.destroyed = true;
        }

        // Instantiate: copies the hierarchy; references into it point into the copy.
        internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            var root = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            foreach (var g in root.Hierarchy())
            {
                map[g] = g.Copy();
                foreach (var c in g.components) map[c] = c.Copy();
            }
            foreach (var copy in map.Values.ToList()) CopyFields(copy, map);
            var top = (GameObject)map[root];
            typeof(Transform).GetField("parentTransform", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(top.transform, null);
            top.name = root.name + "(Clone)";
            top.transform.localPosition = position ?? root.transform.position;
            top.transform.localRotation = rotation ?? root.transform.rotation;
            var clones = map.Values.OfType<Component>().ToList();
            foreach (var g in map.Values.OfType<GameObject>())
            {
                g.asset = g.keep = false;
                objects.Add(g);
            }
            foreach (var c in clones) c.awoken = c.startCalled = false;
            foreach (var c in clones) Woken(c);
            return (T)map[original];
        }

        static void CopyFields(object target, Dictionary<object, object> map)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(target, CopyValue(f.GetValue(target), map));
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType) return value;
            if (map.TryGetValue(value, out var mapped)) return mapped;
            if (value is Object) return value;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (value is System.Collections.IList list && value.GetType().IsGenericType)
            {
                var copy = (System.Collections.IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            if (!value.GetType().IsDefined(typeof(SerializableAttribute), false) || value is Delegate) return value;
            var serialized = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
            CopyFields(serialized, map);
            return serialized;
        }

        // Messages are called by name, public or not, as the engine does.
        internal static void Call(Component target, string method, object value)
        {
            var key = (target.GetType(), method);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
            if (m == null) return;
            var parameters = m.GetParameters();
            object[] args = null;
            if (parameters.Length == 1)
            {
                Type type = parameters[0].ParameterType;
                args = new[] { value is IConvertible && !type.IsInstanceOfType(value) ? Convert.ChangeType(value, type) : value };
            }
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
    }

    public static class Time
    {
        public static float time, deltaTime, unscaledDeltaTime, realtimeSinceStartup, timeScale = 1f, fixedDeltaTime = 0.02f;
        public static int frameCount;
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        /// <summary>
        /// The value here is in the range [0, 1), whereas Unity's Random.value can also return
        /// exactly 1.
        /// </summary>
        public static float value => (float)random.NextDouble();
        public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
        public static void Save() { }
    }

    public static class Debug
    {
        /// <summary>
        /// Messages are written to standard error here, whereas Unity writes them to its console
        /// and player log.
        /// </summary>
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static int loadedLevel => Host.sceneIndex;
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }
}

namespace UnityEngine.SceneManagement
{
    // Loads in the next frame, as the engine does.
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Host.nextScene = sceneBuildIndex;
        public static void LoadScene(string sceneName) => Host.nextScene = sceneName;
    }
}
