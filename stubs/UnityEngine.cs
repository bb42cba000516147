// Stand-in for the Unity engine (UnityEngine): not Unity, only the members the game's scripts call,
// run frame by frame in a console. Host, at the end, is the player's side: scene builders by name,
// frames, key presses and messages to every active object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>Takes effect at the end of the frame; null is ignored.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
                Host.doomed.Add(obj);
        }

        /// <summary>Clones the component's object with copies of its components' fields.</summary>
        public static Object Instantiate(Object original)
        {
            // Only a component can be passed: a GameObject fails this cast, though Unity's
            // Instantiate clones a GameObject as well.
            var source = (Component)original;
            var clone = new GameObject(source.gameObject.name + "(Clone)") { tag = source.gameObject.tag };
            foreach (var c in source.gameObject.components)
                clone.components.Add(c.CopyTo(clone));
            clone.components.RemoveAt(0); // the new object's own transform gives way to the copy
            clone.Wake();
            return clone.components[source.gameObject.components.IndexOf(source)];
        }

        /// <summary>
        /// Only a GameObject works here; a component fails the cast, while Unity accepts one and
        /// keeps its whole object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, awake;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Host.Objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public Renderer renderer => GetComponent<Renderer>();
        public bool activeSelf => active;

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (awake && active)
                (c as MonoBehaviour)?.Enable(true, "Awake");
            return c;
        }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            active = value;
            if (!awake)
                Wake();
            else
                foreach (var b in components.OfType<MonoBehaviour>().ToArray())
                    b.Enable(value);
        }

        /// <summary>Awake and OnEnable, once the object is active in a built scene.</summary>
        internal void Wake()
        {
            if (awake || !active || Host.building || !Host.Objects.Contains(this))
                return;
            awake = true;
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
                b.Enable(true, "Awake");
        }

        /// <summary>Calls the method by name, private ones too, on each behaviour of the object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no behaviour defines is dropped silently here; Unity's SendMessage by
            // default logs an error that it had no receiver.
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
                b.Call(methodName, value);
        }

        /// <summary>
        /// A tag never defined gives null here, and an empty array from FindGameObjectsWithTag,
        /// unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.Objects.Where(g => g.active && g.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return new Coroutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            Host.routines.RemoveAll(r => r.owner == this);
        }

        /// <summary>
        /// Run as a coroutine, so StopAllCoroutines, which disabling also runs here, cancels it;
        /// Unity's StopAllCoroutines leaves Invoke calls pending.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            StartCoroutine(CallAfter(methodName, time));
        }

        IEnumerator CallAfter(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Call(methodName);
        }

        /// <summary>OnEnable, after first, or OnDisable, which also ends the behaviour's coroutines.</summary>
        internal void Enable(bool on, string first = null)
        {
            if (first != null)
                Call(first);
            if (!on)
                StopAllCoroutines();
            Call(on ? "OnEnable" : "OnDisable");
        }

        internal void Call(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return;
            try
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                // As in Unity, a script's exception is logged and the game goes on.
                Console.WriteLine(e.InnerException);
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;

        /// <summary>The same as position: nothing in these scenes has a parent.</summary>
        public Vector3 localPosition
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// Adds along world axes whatever eulerAngles holds; Unity's Translate with no space given
        /// moves along the object's own rotated axes.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            position = position + translation;
        }
    }

    /// <summary>The stand-in's bodies never sleep; a body only makes its object's collider report triggers.</summary>
    public class Rigidbody : Component
    {
        public void WakeUp()
        {
        }
    }

    /// <summary>A box of the given size around the object's position.</summary>
    public class Collider : Component
    {
        public Vector3 size;

        internal bool Overlaps(Collider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x
                && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y
                && Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material
    {
        public Vector2 mainTextureOffset;

        /// <summary>
        /// The property name is ignored and every call sets mainTextureOffset, where Unity sets the
        /// offset of the named texture property.
        /// </summary>
        public void SetTextureOffset(string propertyName, Vector2 offset)
        {
            mainTextureOffset = offset;
        }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class AudioSource : Component
    {
        public void Play()
        {
            Console.WriteLine("sound play " + gameObject.name);
        }

        public void Stop()
        {
            Console.WriteLine("sound stop " + gameObject.name);
        }
    }

    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator body;
        object wait;
        int frame, phase;
        double until;
        bool done;

        /// <summary>Runs the routine at once up to its first yield.</summary>
        internal Coroutine(MonoBehaviour owner, IEnumerator body)
        {
            this.owner = owner;
            this.body = body;
            Host.routines.Add(this);
            Step();
        }

        internal void Step()
        {
            if (!body.MoveNext())
            {
                done = true;
                Host.routines.Remove(this);
                return;
            }
            wait = body.Current;
            frame = Host.frame;
            phase = Host.phase;
            if (wait is WaitForSeconds w)
                until = Host.clock + w.seconds;
        }

        /// <summary>WaitForEndOfFrame resumes at the end of the frame; the rest in a later frame.</summary>
        internal bool Ready(bool endOfFrame)
        {
            if (wait is WaitForEndOfFrame)
                return endOfFrame && phase < Host.phase;
            if (endOfFrame || frame == Host.frame)
                return false;
            if (wait is WaitForSeconds)
                return Host.clock >= until;
            // WaitForFixedUpdate falls through to here and resumes like any other value in the
            // next frame's update pass; Unity resumes it after a physics step.
            return !(wait is Coroutine c) || c.done;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public class WaitForFixedUpdate
    {
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 up = new Vector3(0, 1, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator -(Vector3 v) => new Vector3(-v.x, -v.y, -v.z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>A fixed frame of 1/60 s, scaled.</summary>
        public static float deltaTime => timeScale / 60f;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyUp(KeyCode key)
        {
            return Host.keyUp == key;
        }
    }

    public enum RuntimePlatform { Android }

    public static class Application
    {
        public static string loadedLevelName => Host.scene;
        /// <summary>
        /// Fixed at Android, where Unity reports the platform the player actually runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            Host.level = name;
        }

        public static void Quit()
        {
            Host.Quit = true;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held in memory only, so values end with the process or Host.Reset; Unity's PlayerPrefs
        /// are saved and survive between runs.
        /// </summary>
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            return ints.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        /// <summary>
        /// NextDouble stays below 1, so max itself is never returned; Unity's float Range can
        /// return max.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    /// <summary>The player's side of the engine, for the player program and the tests.</summary>
    public static class Host
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        /// <summary>The objects of the loaded scene and those kept from earlier ones.</summary>
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static bool Quit;
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static string scene, level;
        internal static KeyCode? keyUp, pressed;
        internal static bool building;
        internal static int frame, phase;
        internal static double clock;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>A fresh engine: no objects, no saved prefs, time at 0.</summary>
        public static void Reset()
        {
            Objects.Clear();
            routines.Clear();
            doomed.Clear();
            touching.Clear();
            PlayerPrefs.ints.Clear();
            level = null;
            pressed = null;
            Quit = false;
            clock = 0;
            Time.timeScale = 1;
        }

        /// <summary>Destroys every object not kept, builds the scene, then wakes its objects.</summary>
        public static void Load(string name)
        {
            foreach (var go in Objects.Where(g => !g.kept).ToArray())
                Remove(go);
            scene = name;
            building = true;
            Scenes[name]();
            building = false;
            foreach (var go in Objects.ToArray())
                go.Wake();
        }

        /// <summary>The key is released in the next frame.</summary>
        public static void Press(KeyCode key)
        {
            pressed = key;
        }

        public static void Send(string message, object value = null)
        {
            foreach (var go in Objects.Where(g => g.activeSelf).ToArray())
                go.SendMessage(message, value);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 60) && !Quit; i++)
                Frame();
        }

        public static void Frame()
        {
            frame++;
            clock += Time.deltaTime;
            keyUp = pressed;
            pressed = null;
            Triggers();
            phase++;
            foreach (var b in Objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()))
            {
                if (!b.gameObject.activeSelf || !Objects.Contains(b.gameObject))
                    continue;
                if (!b.started)
                {
                    b.started = true;
                    b.Call("Start");
                }
                b.Call("Update");
            }
            Resume(false);
            phase++;
            Resume(true);
            keyUp = null;
            foreach (var obj in doomed.ToArray())
            {
                if (obj is GameObject go)
                    Remove(go);
                else if (obj is Component c && c.gameObject.components.Remove(c) && c is MonoBehaviour b && c.gameObject.activeSelf)
                    b.Enable(false);
            }
            doomed.Clear();
            if (level != null)
            {
                string next = level;
                level = null;
                Load(next);
            }
        }

        static void Resume(bool endOfFrame)
        {
            foreach (var r in routines.ToArray())
                if (routines.Contains(r) && r.Ready(endOfFrame))
                    r.Step();
        }

        static void Remove(GameObject go)
        {
            if (Objects.Remove(go) && go.activeSelf)
                go.SetActive(false);
        }

        /// <summary>OnTriggerEnter to both objects when two colliders, one with a body, begin to overlap.</summary>
        static void Triggers()
        {
            var colliders = Objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<Collider>()).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if ((a.rigidbody != null || b.rigidbody != null) && a.Overlaps(b) && now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        a.gameObject.SendMessage("OnTriggerEnter", b);
                        b.gameObject.SendMessage("OnTriggerEnter", a);
                    }
                }
            touching = now;
        }
    }
}
