// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement, UnityEngine.UI): only what the
// game's scripts and the host call. The host drives Engine.Step, one frame of 1/60 s: the mouse, Start and
// Update, due Invokes, then a requested scene load. Debug.Log writes to the engine's log, standard error.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates the Unity types the game's scripts use, with Engine running each frame and
    /// SceneManager swapping scenes at its end; transforms carry only positions, so rotation and
    /// parent scale never change where anything is.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float this[int index]
        {
            // Any index other than 0 or 1 reads or writes z here, while Unity throws for an index
            // outside 0 to 2.
            get { return index == 0 ? x : index == 1 ? y : z; }
            set
            {
                if (index == 0) x = value;
                else if (index == 1) y = value;
                else z = value;
            }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Bounds
    {
        public Vector3 center, size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public bool Intersects(Bounds other)
        {
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(center[i] - other.center[i]) * 2 > size[i] + other.size[i]) return false;
            }
            return true;
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Destruction takes effect at once here, so the object leaves the lists within this call,
        /// whereas Unity destroys it after the current Update loop; a destroyed object also does
        /// not compare equal to null here as it does in Unity.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj.destroyed) return;
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject gameObject = (GameObject)obj;
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                Destroy(child.gameObject);
            }
            gameObject.transform.parent = null;
            GameObject.All.Remove(gameObject);
            foreach (Component part in gameObject.components)
            {
                part.destroyed = true;
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
        {
            return GameObject.All.Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> All = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            All.Add(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            Engine.Wake(this);
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Engine.Wake(this);
            return component;
        }

        /// <summary>
        /// A method that no behaviour defines is skipped silently, where Unity by default logs an
        /// error for a message with no receiver.
        /// </summary>
        public void SendMessage(string methodName)
        {
            if (destroyed || !activeInHierarchy) return;
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
            {
                Engine.Call(behaviour, methodName);
            }
        }

        public static GameObject Find(string name)
        {
            return All.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return All.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Transform parent
        {
            get { return parentTransform; }
            // The local position is kept when the parent changes, so the world position moves;
            // Unity's parent setter keeps the world position instead.
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        public void Invoke(string methodName, float time)
        {
            Engine.Invokes.Add((this, methodName, Time.time + time));
        }
    }

    public class BoxCollider : Behaviour
    {
        public Bounds bounds
        {
            get { return new Bounds(transform.position, transform.localScale); }
        }
    }

    public class AudioSource : Behaviour
    {
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public int pixelWidth = 1280, pixelHeight = 720;

        public static Camera main
        {
            // The first active camera found qualifies here, whereas Unity's main camera is the
            // first enabled one tagged MainCamera.
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(); }
        }

        float PixelsPerUnit
        {
            get { return pixelHeight / (2f * orthographicSize); }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 offset = position - transform.position;
            return new Vector3(offset.x * PixelsPerUnit + pixelWidth / 2f, offset.y * PixelsPerUnit + pixelHeight / 2f, offset.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 offset = new Vector3((position.x - pixelWidth / 2f) / PixelsPerUnit, (position.y - pixelHeight / 2f) / PixelsPerUnit, position.z);
            return transform.position + offset;
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return KeysDown.Contains(key);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts exactly a sixtieth of a second, unlike Unity's measured frame time.
        /// </summary>
        public static readonly float deltaTime = 1f / 60f;
        public static int frameCount;

        public static float time
        {
            get { return frameCount * deltaTime; }
        }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>
        /// Prints the address to standard output instead of opening it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        /// <summary>
        /// Prints and raises quitting but leaves the process running, unlike a Unity player.
        /// </summary>
        public static void Quit()
        {
            Console.WriteLine("Quit");
            quitting?.Invoke();
        }
    }

    public static class Engine
    {
        internal static readonly List<(MonoBehaviour target, string method, float time)> Invokes = new List<(MonoBehaviour, string, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> Methods = new Dictionary<(Type, string), MethodInfo>();
        static GameObject pressed;
        static bool held;

        public static void Step()
        {
            Time.frameCount++;
            Mouse();
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (!Running(behaviour)) continue;
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
                if (Running(behaviour)) Call(behaviour, "Update");
            }
            foreach (var invoke in Invokes.Where(i => i.time <= Time.time).ToArray())
            {
                Invokes.Remove(invoke);
                if (!invoke.target.destroyed) Call(invoke.target, invoke.method);
            }
            Input.KeysDown.Clear();
            SceneManagement.SceneManager.EndOfFrame();
        }

        static bool Running(MonoBehaviour behaviour)
        {
            return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        static void Mouse()
        {
            if (Input.mouseHeld && !held)
            {
                pressed = Pick();
                pressed?.SendMessage("OnMouseDown");
            }
            else if (Input.mouseHeld)
            {
                pressed?.SendMessage("OnMouseDrag");
            }
            else if (held)
            {
                pressed?.SendMessage("OnMouseUp");
                pressed = null;
            }
            held = Input.mouseHeld;
        }

        static GameObject Pick()
        {
            Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            return Object.FindObjectsOfType<BoxCollider>()
                .Where(c => c.enabled && c.bounds.Intersects(new Bounds(new Vector3(point.x, point.y, c.bounds.center.z), new Vector3(0, 0, 0))))
                .OrderBy(c => c.bounds.center.z - c.bounds.size.z / 2)
                .Select(c => c.gameObject).FirstOrDefault();
        }

        internal static void Wake(GameObject gameObject)
        {
            if (!gameObject.activeInHierarchy) return;
            foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour>().Where(b => !b.awake))
            {
                behaviour.awake = true;
                Call(behaviour, "Awake");
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                Wake(child.gameObject);
            }
        }

        internal static void Call(MonoBehaviour behaviour, string methodName)
        {
            var key = (behaviour.GetType(), methodName);
            if (!Methods.TryGetValue(key, out MethodInfo method))
            {
                method = key.Item1.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                Methods[key] = method;
            }
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Action<int> BuildScene;
        static int? requested;

        public static void LoadScene(int sceneBuildIndex)
        {
            requested = sceneBuildIndex;
        }

        internal static void EndOfFrame()
        {
            if (requested == null) return;
            int index = requested.Value;
            requested = null;
            foreach (GameObject gameObject in GameObject.All.Where(g => g.transform.parent == null && !g.kept).ToArray())
            {
                Object.Destroy(gameObject);
            }
            BuildScene(index);
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        /// <summary>
        /// A plain delegate here, where Unity's onClick is an event object with AddListener.
        /// </summary>
        public Action onClick;
    }
}
