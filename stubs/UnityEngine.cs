// Stand-in for the Unity engine: not Unity's code. It holds only the members that the game's
// scripts call, in Unity's namespaces, plus the class Host (not in Unity): the engine's part that
// the example and the tests play by hand (frames, scene loads, keys, taps and tilt).
// No physics, rendering, sound or layout: trigger and mouse messages are sent with SendMessage,
// and OnDestroy is called when an object or its scene goes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red => new Color(1, 0, 0, 1);
    }

    public enum KeyCode
    {
        Escape,
        Menu,
        Home
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            foreach (Component c in original.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                // MemberwiseClone copies each component's fields as they are, so a field that
                // pointed at another part of the original still points there in the copy. Unity's
                // Instantiate remaps references inside the copied object to the copy.
                Component clone = (Component)c.MemberwiseClone();
                clone.Reset(copy);
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// Only a GameObject is queued here. Destroying a component, unlike in Unity, leaves the
        /// component in place. The queue is emptied at the end of Host.Frame, where OnDestroy runs.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go && !Host.to_destroy.Contains(go))
            {
                Host.to_destroy.Add(go);
            }
        }

        internal virtual bool Alive => !destroyed;

        public static implicit operator bool(Object obj) => !(obj is null) && obj.Alive;

        public static bool operator ==(Object a, Object b)
        {
            if (b is null)
            {
                return !a;
            }
            if (a is null)
            {
                return !b;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => this == (other as Object);

        public override int GetHashCode() => base.GetHashCode();
    }

    public class Sprite : Object
    {
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public GameObject gameObject => this;

        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.Reset(this);
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name)
        {
            return Host.objects.Find(o => o.activeSelf && !o.destroyed && o.name == name);
        }

        /// <summary>
        /// With no method of that name the call silently does nothing here, where Unity by default
        /// logs an error for a message that has no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour)
                {
                    MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (m != null)
                    {
                        m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
                    }
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; private set; }

        internal virtual void Reset(GameObject owner) { gameObject = owner; }

        internal override bool Alive => !destroyed && gameObject;

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override void Reset(GameObject owner)
        {
            base.Reset(owner);
            awoken = false;
            started = false;
        }

        public void StartCoroutine(string methodName)
        {
            IEnumerator routine = (IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
            Host.Resume(this, routine);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Rigidbody2D : Component
    {
        public float mass = 1, gravityScale = 1;
        public Vector2 velocity;
    }

    public class FixedJoint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
    }

    public class DistanceJoint2D : Behaviour
    {
    }

    public class Collider2D : Behaviour
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool enabled = true;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5, aspect = 1;

        public static Camera main
        {
            // Any active object's Camera counts here; Unity's Camera.main looks only for a camera
            // on an object tagged MainCamera.
            get
            {
                foreach (GameObject o in Host.objects)
                {
                    if (o.activeSelf && o.GetComponent<Camera>() is Camera c)
                    {
                        return c;
                    }
                }
                return null;
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play() { isPlaying = true; }
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1;
    }

    public static class Application
    {
        static string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "climbers-persistent");

        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(path); return path; }
            set { path = value; }
        }

        public static void Quit()
        {
            foreach (GameObject o in Host.objects.ToArray())
            {
                o.SendMessage("OnApplicationQuit");
            }
            Host.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed) { random = new System.Random(seed); }

        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
    }

    public static class Mathf
    {
        public static float Pow(float f, float p) => (float)Math.Pow(f, p);
    }

    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>
        /// Each Host.Frame advances by this fixed 0.02 s times timeScale, so 50 frames at scale 1
        /// make one second; in Unity deltaTime is the measured frame time.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static bool tap;

        public static Vector3 acceleration { get; internal set; }

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        public static bool GetMouseButtonDown(int button) => button == 0 && tap;
    }

    // Not in Unity: the engine's part, played by the host program.
    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> to_destroy = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> coroutines = new List<(MonoBehaviour, IEnumerator, double)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pending_scene;
        static double clock;
        public static bool quit;

        public static IEnumerable<GameObject> Objects => objects.FindAll(o => !o.destroyed);

        public static void AddScene(string name, Action build) { scenes[name] = build; }

        public static void PressKey(KeyCode key) { Input.keys.Add(key); }

        public static void Tap() { Input.tap = true; }

        public static void Tilt(float x) { Input.acceleration = new Vector3(x, 0, 0); }

        public static void Reset()
        {
            foreach (GameObject o in objects)
            {
                Gone(o);
            }
            objects = new List<GameObject>();
            to_destroy.Clear();
            coroutines.Clear();
            Input.keys.Clear();
            Input.tap = false;
            Input.acceleration = new Vector3();
            pending_scene = null;
            SceneManagement.SceneManager.active = "";
            Time.timeScale = 1;
            AudioListener.pause = false;
            AudioListener.volume = 1;
            quit = false;
            clock = 0;
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
                // The due time is set 1e-6 early so that a wait ends on the frame whose summed
                // clock reaches it despite rounding. A yield other than WaitForSeconds is due at
                // once, so a routine started in Update resumes in the same Frame, where Unity
                // waits for the next frame.
                coroutines.Add((owner, routine, clock + wait - 1e-6));
            }
        }

        static List<MonoBehaviour> Scripts(bool enabled_only)
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject o in objects.ToArray())
            {
                if (o.activeSelf && !o.destroyed)
                {
                    foreach (Component c in o.components.ToArray())
                    {
                        if (c is MonoBehaviour m && (m.enabled || !enabled_only))
                        {
                            list.Add(m);
                        }
                    }
                }
            }
            return list;
        }

        static void Call(MonoBehaviour m, string method)
        {
            m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(m, null);
        }

        static void Gone(GameObject o)
        {
            foreach (Component c in o.components)
            {
                if (c is MonoBehaviour m && m.awoken)
                {
                    Call(m, "OnDestroy");
                }
            }
            o.destroyed = true;
        }

        public static void Frame()
        {
            clock += Time.deltaTime;
            bool fresh = true;
            while (fresh)
            {
                fresh = false;
                foreach (MonoBehaviour m in Scripts(false))
                {
                    if (!m.awoken)
                    {
                        m.awoken = fresh = true;
                        Call(m, "Awake");
                    }
                }
                foreach (MonoBehaviour m in Scripts(true))
                {
                    if (!m.started)
                    {
                        m.started = fresh = true;
                        Call(m, "Start");
                    }
                }
            }
            if (Time.timeScale != 0)
            {
                foreach (MonoBehaviour m in Scripts(true))
                {
                    Call(m, "FixedUpdate");
                }
            }
            foreach (MonoBehaviour m in Scripts(true))
            {
                Call(m, "Update");
            }
            foreach (var c in coroutines.ToArray())
            {
                if (!c.owner)
                {
                    coroutines.Remove(c);
                }
                else if (clock >= c.due)
                {
                    coroutines.Remove(c);
                    Resume(c.owner, c.routine);
                }
            }
            foreach (GameObject o in objects)
            {
                Rigidbody2D rb = o.GetComponent<Rigidbody2D>();
                if (o.activeSelf && rb != null)
                {
                    // Velocity is only integrated here: gravityScale, mass, joints and collisions
                    // have no effect, unlike Unity's physics.
                    o.transform.position += (Vector3)rb.velocity * Time.deltaTime;
                }
            }
            foreach (GameObject o in to_destroy)
            {
                Gone(o);
                objects.Remove(o);
            }
            to_destroy.Clear();
            Input.keys.Clear();
            Input.tap = false;
            if (pending_scene != null)
            {
                string name = pending_scene;
                Reset();
                scenes[name]();
                SceneManagement.SceneManager.active = name;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static string active = "";

        public static void LoadScene(string sceneName) { Host.pending_scene = sceneName; }

        public static Scene GetActiveScene() => new Scene { name = active };
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        event UnityAction calls;

        public void AddListener(UnityAction call) { calls += call; }

        public void Invoke() { calls?.Invoke(); }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    public struct ColorBlock
    {
        public Color normalColor;
    }

    public class Image : Behaviour
    {
        public Sprite sprite, overrideSprite;
        public Color color = new Color(1, 1, 1, 1);
        public float fillAmount = 1;

        /// <summary>
        /// Empty here; Unity's SetNativeSize resizes the image's rectangle to its sprite's size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ColorBlock colors;

        public Image image => GetComponent<Image>();
    }
}
