// Stand-in for the Unity engine (UnityEngine): a plain object model and frame loop, just what the
// game's scripts call, so that they run outside Unity. The host (example/) drives it through Engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>The host's side of the engine: the frame loop, scene loads, touches and resets.</summary>
    public static class Engine
    {
        public static string[] BuildList = new string[0];
        /// <summary>Lays out the named scene; called with Awake held back until it returns.</summary>
        public static Action<string> LayOut = delegate { };
        public static float Step = 0.05f;
        public static bool QuitRequested;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<(MonoBehaviour who, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static string pendingLevel;
        static List<Component> heldAwake;

        public static void Frame()
        {
            // Each frame advances the clock by the fixed Step, unlike Unity, where deltaTime is
            // the measured time of the frame that just passed.
            Time.deltaTime = Step;
            Time.time += Step;
            foreach (var b in StartPass())
                if (b.started && Runs(b)) Send(b, "Update");
            foreach (var i in invokes.Where(i => i.at <= Time.time + 1e-4f).ToList())
            {
                invokes.Remove(i);
                if (!i.who.destroyed) Send(i.who, i.method);
            }
            foreach (var o in toDestroy.ToList()) DestroyNow(o);
            toDestroy.Clear();
            Input.down.Clear();
            Input.up.Clear();
            if (pendingLevel != null) { LoadPending(); StartPass(); }
        }

        /// <summary>Start reaches each live behaviour before its first Update; a loaded scene gets it before the host's next input.</summary>
        static List<MonoBehaviour> StartPass()
        {
            var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in live)
                if (!b.started && Runs(b)) { b.started = true; Send(b, "Start"); }
            return live;
        }

        static bool Runs(Behaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        /// <summary>Presses a key for one frame, then releases it in the next.</summary>
        public static void Key(KeyCode key)
        {
            Input.down.Add(key);
            Frame();
            Input.up.Add(key);
            Frame();
        }

        /// <summary>Two colliders meet: OnTriggerEnter reaches both objects.</summary>
        public static void Touch(GameObject a, GameObject b)
        {
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            if (ca == null || cb == null || !ca.enabled || !cb.enabled || !a.activeInHierarchy || !b.activeInHierarchy) return;
            foreach (var m in a.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnTriggerEnter", cb);
            foreach (var m in b.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnTriggerEnter", ca);
        }

        /// <summary>Takes an object out of the scene, as a prefab asset that Instantiate copies.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (var t in go.transform.Subtree()) { objects.Remove(t.gameObject); t.gameObject.asset = true; }
            return go;
        }

        public static GameObject Find(string name)
        {
            return objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? objects.FirstOrDefault(o => o.name == name);
        }

        public static IEnumerable<GameObject> Objects => objects;

        /// <summary>Empties the world, the clock, the inputs and PlayerPrefs (the tests' fresh start).</summary>
        public static void Reset()
        {
            foreach (var o in objects.ToList()) DestroyNow(o);
            objects.Clear(); toDestroy.Clear(); invokes.Clear();
            pendingLevel = null; QuitRequested = false; Time.time = 0;
            Application.loadedLevel = 0; Application.loadedLevelName = "";
            PlayerPrefs.values.Clear(); PlayerPrefs.file = null;
            AudioListener.volume = 1; AudioListener.pause = false;
            Input.acceleration = Vector3.zero;
            Screen.orientation = ScreenOrientation.Portrait;
        }

        static void LoadPending()
        {
            string name = pendingLevel;
            pendingLevel = null;
            foreach (var o in objects.Where(o => o.transform.parent == null && !o.keep).ToList()) DestroyNow(o);
            Application.loadedLevel = Array.IndexOf(BuildList, name);
            Application.loadedLevelName = name;
            Console.WriteLine("[scene] " + name);
            heldAwake = new List<Component>();
            try { LayOut(name); }
            finally
            {
                var held = heldAwake;
                heldAwake = null;
                foreach (var c in held) Awaken(c);
            }
        }

        internal static void Awaken(Component c)
        {
            if (heldAwake != null) { heldAwake.Add(c); return; }
            if (!(c is Behaviour b) || b.awake || b.destroyed || !c.gameObject.activeInHierarchy) return;
            b.awake = true;
            Send(b, "Awake");
            if (b.enabled && !b.destroyed) Send(b, "OnEnable");
        }

        internal static void ActivityChanged(GameObject go, bool before)
        {
            if (go.activeInHierarchy == before) return;
            foreach (var t in go.transform.Subtree(true))
                foreach (var c in t.gameObject.components.OfType<Behaviour>().ToList())
                {
                    if (before) { if (c.awake && c.enabled) Send(c, "OnDisable"); }
                    else if (!c.awake) Awaken(c);
                    else if (c.enabled) Send(c, "OnEnable");
                }
        }

        internal static void DestroyNow(Object o)
        {
            if (o is Component c)
            {
                if (c.destroyed || c is Transform) return;
                if (c is Behaviour b && b.awake && b.enabled && c.gameObject.activeInHierarchy) Send(b, "OnDisable");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else if (o is GameObject go && !go.destroyed)
            {
                foreach (var t in go.transform.Subtree().Reverse())
                {
                    foreach (var k in t.gameObject.components.ToList()) DestroyNow(k);
                    t.destroyed = true;
                    t.gameObject.destroyed = true;
                    objects.Remove(t.gameObject);
                }
                go.transform.parent = null;
            }
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>Calls a message method by name, private ones included, as Unity does.</summary>
        internal static void Send(Component target, string method, params object[] args)
        {
            var key = (target.GetType(), method, args.Length);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = target.GetType(); t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                         .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            if (m == null) return;
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
    }

    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override string ToString() => name;

        public static void Destroy(Object o) { if (o) Engine.toDestroy.Add(o); }
        public static void DestroyImmediate(Object o) => Engine.DestroyNow(o);
        public static void DontDestroyOnLoad(Object o)
        {
            var go = o is Component c ? c.gameObject : (GameObject)o;
            go.keep = true;
        }

        public static Object FindObjectOfType(Type type) =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);

        public static Object Instantiate(Object original) => Instantiate(original, ((GameObject)original).transform.position, ((GameObject)original).transform.rotation);

        /// <summary>Copies an object, its components' values and its children; references inside the copy point into the copy.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy((GameObject)original, map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var c in map.Values.OfType<Component>())
            {
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object v && map.TryGetValue(v, out var mapped)) f.SetValue(c, mapped);
                c.Cloned();
            }
            foreach (var c in map.Values.OfType<Component>().ToList()) Engine.Awaken(c);
            return copy;
        }

        static GameObject Copy(GameObject o, Dictionary<Object, Object> map)
        {
            var go = new GameObject(o.name) { tag = o.tag, active = o.active };
            map[o] = go;
            map[o.transform] = go.transform;
            go.transform.position = o.transform.position;
            go.transform.rotation = o.transform.rotation;
            foreach (var c in o.components.Where(c => !(c is Transform)))
            {
                // The copy is shallow, so a component's arrays and lists stay shared with the
                // original, unlike Unity's Instantiate, which gives the copy its own copies of
                // serialized arrays and lists.
                var k = (Component)c.MemberwiseClone();
                k.gameObject = go;
                if (k is Behaviour b) { b.awake = false; if (b is MonoBehaviour m) m.started = false; }
                go.components.Add(k);
                map[c] = k;
            }
            foreach (var child in o.transform.children.ToList()) Copy(child.gameObject, map).transform.parent = go.transform;
            return go;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true, keep, asset;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool before = activeInHierarchy;
            active = value;
            Engine.ActivityChanged(this, before);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            Engine.Awaken(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() =>
            activeInHierarchy ? transform.Subtree(true).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray() : new T[0];

        public ParticleSystem particleSystem => GetComponent<ParticleSystem>();

        /// <summary>
        /// Any tag gives the active objects carrying it, or an empty array, unlike Unity, which
        /// throws for a tag that is not defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public Collider collider => GetComponent<Collider>();
        public Renderer renderer => GetComponent<Renderer>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        /// <summary>Called on a copy made by Instantiate, once its references point into the copy.</summary>
        protected internal virtual void Cloned() { }
    }

    public class Behaviour : Component
    {
        bool on = true;
        internal bool awake;
        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (awake && gameObject.activeInHierarchy) Engine.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        /// <summary>
        /// A method name that the behaviour lacks is silently skipped when the call comes due,
        /// unlike Unity, which logs an error that the method couldn't be called.
        /// </summary>
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
    }

    public class Transform : Component
    {
        /// <summary>
        /// Position is one plain world value with no local counterpart, so moving a parent leaves
        /// its children where they are, unlike Unity, where children follow their parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => up;
            set
            {
                if (up != null) up.children.Remove(this);
                up = value;
                if (value != null) value.children.Add(this);
            }
        }
        public Vector3 forward => rotation * Vector3.forward;
        public void Rotate(Vector3 eulerAngles) => rotation = rotation * Quaternion.Euler(eulerAngles);

        /// <summary>This transform, then its children depth-first; with activeOnly, inactive branches are skipped.</summary>
        internal IEnumerable<Transform> Subtree(bool activeOnly = false)
        {
            yield return this;
            foreach (var c in children.ToList())
                if (!activeOnly || c.gameObject.active)
                    foreach (var t in c.Subtree(activeOnly)) yield return t;
        }
    }

    public class Camera : Behaviour { }
    public class Collider : Behaviour { }
    public class Renderer : Behaviour { }
    /// <summary>
    /// Velocity is only a stored value: no physics step moves the object by it, unlike Unity's
    /// Rigidbody.
    /// </summary>
    public class Rigidbody : Component { public Vector3 velocity; }

    public class ParticleSystem : Component
    {
        public bool isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        public string state = "";
        public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) => floats[name] = value;
        /// <summary>
        /// Play only records the state name; nothing is animated, and speed and the floats have no
        /// effect.
        /// </summary>
        public void Play(string stateName) => state = stateName;
    }

    public class AudioClip : Object { public AudioClip(string name) { this.name = name; } }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        /// <summary>
        /// Play makes no sound, and isPlaying stays true until Stop is called, unlike Unity, where
        /// it turns false once a non-looping clip has finished.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
        public static bool pause;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
        public static float Angle(Vector3 a, Vector3 b)
        {
            float d = a.magnitude * b.magnitude;
            if (d < 1e-6f) return 0;
            double cos = (a.x * b.x + a.y * b.y + a.z * b.z) / d;
            return (float)(Math.Acos(Math.Max(-1, Math.Min(1, cos))) * 180 / Math.PI);
        }
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        static Quaternion Axis(Vector3 axis, float degrees)
        {
            double h = degrees * Math.PI / 360;
            float s = (float)Math.Sin(h);
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
        }
        /// <summary>Unity's order: about Z, then X, then Y.</summary>
        public static Quaternion Euler(Vector3 e) =>
            Axis(Vector3.up, e.y) * Axis(new Vector3(1, 0, 0), e.x) * Axis(Vector3.forward, e.z);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var u = new Vector3(q.x, q.y, q.z);
            var t = Cross(u, v) * 2f;
            return v + t * q.w + Cross(u, t);
        }
        static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", x, y, z, w);
    }

    public static class Mathf
    {
        /// <summary>Halves round to even, as in Unity.</summary>
        public static int RoundToInt(float f) => (int)Math.Round(f, MidpointRounding.ToEven);
        public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
        public static float Clamp01(float v) => Clamp(v, 0, 1);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>
        /// NextDouble is below 1, so max itself is never returned, unlike Unity's float Range,
        /// whose max is inclusive.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        /// <summary>The device's tilt, set by the host.</summary>
        public static Vector3 acceleration;
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public static class Screen
    {
        public static ScreenOrientation orientation = ScreenOrientation.Portrait;
        public static bool autorotateToLandscapeLeft, autorotateToLandscapeRight, autorotateToPortrait, autorotateToPortraitUpsideDown;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>Takes effect at the end of the frame; a name not in the build list is logged and ignored.</summary>
        public static void LoadLevel(string name)
        {
            if (Array.IndexOf(Engine.BuildList, name) < 0) { Debug.Log("Level '" + name + "' is not in the build list"); return; }
            Engine.pendingLevel = name;
        }
        /// <summary>
        /// Quit only logs and raises the flag that the host reads; the process keeps running,
        /// unlike a Unity player build, which closes.
        /// </summary>
        public static void Quit() { Console.WriteLine("[quit]"); Engine.QuitRequested = true; }
    }

    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
        internal static string file;

        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0f;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static IDictionary<string, object> All => values;

        /// <summary>
        /// Nothing is written until the host has named a file with UseFile, unlike Unity, which
        /// saves to the platform's own store.
        /// </summary>
        public static void Save()
        {
            if (file != null)
                File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is float f ? "f\t" + f.ToString("R", CultureInfo.InvariantCulture) : "i\t" + p.Value)));
        }

        /// <summary>The host names the file that Save writes; what it holds is read back now.</summary>
        public static void UseFile(string path)
        {
            file = path;
            if (!File.Exists(path)) return;
            foreach (var parts in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                values[parts[0]] = parts[1] == "f" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)int.Parse(parts[2]);
        }
    }
}
