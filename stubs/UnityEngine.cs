// Stand-in for the Unity engine (UnityEngine), which cannot be had here: a plain, in-memory version of
// just the members that the game's scripts call. It renders nothing, has no physics and plays no sound;
// scenes live in PlayerLoop.objects and the player loop in PlayerLoop.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        /// <summary>
        /// Unity also calls OnEnable or OnDisable when the state changes; this stub only sets the
        /// flag.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public Component AddComponent(Type type)
        {
            // Unity runs Awake on a new behaviour at once when its object is active; this stub
            // only creates and attaches the component.
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>The first active object of the scene with that name, or null.</summary>
        public static GameObject Find(string name) { return PlayerLoop.objects.Find(o => o.name == name && o.activeInHierarchy); }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        public Transform parent;
        /// <summary>The offset from the parent's position.</summary>
        public Vector3 localPosition;
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }
        public Transform root => parent == null ? this : parent.root;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public AudioSource audio => gameObject.GetComponent<AudioSource>();

        /// <summary>
        /// Unity writes this message to its own console log; this stub writes it to standard error.
        /// </summary>
        public static void print(object message) { Console.Error.WriteLine(message); }

        /// <summary>Removes the object and its children from the scene.</summary>
        public static void Destroy(GameObject obj)
        {
            // Unity delays destruction until after the current Update loop; this stub removes the
            // objects from the scene at once.
            PlayerLoop.objects.RemoveAll(o => Under(o.transform, obj.transform));
        }

        static bool Under(Transform child, Transform top) { return child != null && (child == top || Under(child.parent, top)); }

        public void StartCoroutine(IEnumerator routine) { PlayerLoop.StartCoroutine(this, routine); }
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class AudioClip { }
    public class Font { }

    public class AudioSource : Component
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { isPlaying = true; }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public struct Vector2
    {
        public float x, y;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        public static SortedDictionary<string, object> values = new SortedDictionary<string, object>();
        public static string GetString(string key) { return values.TryGetValue(key, out var value) ? value as string ?? "" : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void SetInt(string key, int value) { values[key] = value; }
    }

    public static class Time
    {
        /// <summary>The frame's seconds times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
    }

    public static class Application
    {
        /// <summary>The scenes in the order they were first loaded: their index is loadedLevel.</summary>
        internal static List<string> levels = new List<string>();
        internal static string pending;
        public static bool isQuitting { get; private set; }
        public static string loadedLevelName { get; internal set; }
        public static int loadedLevel => levels.IndexOf(loadedLevelName);

        /// <summary>Takes effect after the current frame.</summary>
        public static void LoadLevel(string name)
        {
            pending = name;
            if (!levels.Contains(name))
                levels.Add(name);
        }

        public static void LoadLevel(int index) { LoadLevel(levels[index]); }
        /// <summary>
        /// Unity closes the player; this stub only sets isQuitting.
        /// </summary>
        public static void Quit() { isQuitting = true; }
    }

    public enum ScreenOrientation { LandscapeLeft }

    public static class Screen
    {
        public static ScreenOrientation orientation;
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class GUI
    {
        /// <summary>The texts drawn in the current frame.</summary>
        public static List<string> labels = new List<string>();
        /// <summary>
        /// Unity draws the label on screen; this stub draws nothing and only records the text.
        /// </summary>
        public static void Label(Rect position, string text) { labels.Add(text); }
    }

    public struct Color
    {
        public float r, g, b;
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
    }

    public enum FontStyle { BoldAndItalic }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
        public FontStyle fontStyle;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field)]
    public class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
