// Stand-in for the Unity engine (UnityEngine.dll), which is not here and is not rebuilt: only the members
// that the scripts, the example host and the tests call, doing their plain work. Nothing is rendered,
// simulated or played: GUI calls are recorded, sounds and loads are printed. Screen points, GUI rects and
// GUITexture rects share one system, from the top-left corner. Engine (Engine.cs) runs the frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// This only checks for null: unlike Unity, where a destroyed object also tests false, any
        /// object that isn't null tests true here.
        /// </summary>
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }

        public override string ToString() { return name; }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        /// <summary>
        /// This matches the whole name exactly among active objects; unlike Unity, a name
        /// containing a slash is not read as a path.
        /// </summary>
        public static GameObject Find(string name) { return Engine.objects.Find(o => o.name == name && o.activeInHierarchy); }

        public virtual void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this, name = name };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }

        /// <summary>
        /// Scripts without the method are skipped silently; unlike Unity, which by default logs an
        /// error when nothing receives a message, nothing is reported here.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var b in components.ToArray())
                if (b is MonoBehaviour) Engine.Send((MonoBehaviour)b, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public string tag { get { return gameObject.tag; } }
        public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
        public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
        public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }
    }

    public class Transform : Component { public Transform parent; }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine_Auto(System.Collections.IEnumerator routine) { Engine.Run(routine); }
    }

    public class Collider : Component { }

    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;

        // No physics here: the impulse goes into the velocity of a body of mass 1.
        public void AddForce(float x, float y, float z, ForceMode mode) { velocity = new Vector3(velocity.x + x, velocity.y + y, velocity.z + z); }

        public override string ToString() { return "rigidbody " + name + " velocity " + velocity + (isKinematic ? " kinematic" : ""); }
    }

    public class Renderer : Component
    {
        public Material material;

        public override string ToString() { return "renderer " + name + " material " + material; }
    }

    public class Material : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class AudioClip : Object { }
    public class GUIText : Behaviour { }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;

        public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }

        public override string ToString() { return "guiTexture " + name + " " + pixelInset + " texture " + texture; }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { Engine.Print("sound: " + clip); }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }

        public override string ToString() { return string.Format("[{0:0} {1:0} {2:0} {3:0}]", x, y, width, height); }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

        public override string ToString() { return string.Format("({0}, {1}, {2})", x, y, z); }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
        public static Color yellow { get { return new Color(1f, 0.92f, 0.016f, 1f); } }
        public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }

        public override string ToString() { return string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
    }

    public static class Mathf
    {
        public static float Round(float f) { return (float)Math.Round(f); }
    }

    public static class Time
    {
        public static float timeSinceLevelLoad;
        public static float timeScale = 1f;
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public enum KeyCode { None, Escape }

    public enum TouchPhase { Began, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];
        public static int touchCount { get { return touches.Length; } }

        public static bool GetKeyDown(KeyCode key) { return Engine.key == key; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("" + message); }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Kept in memory for the program's run, typed as stored: a key read as another type gives the default.</summary>
    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, object> stored = new SortedDictionary<string, object>(StringComparer.Ordinal);

        public static void SetInt(string key, int value) { stored[key] = value; }
        public static void SetFloat(string key, float value) { stored[key] = value; }
        public static void SetString(string key, string value) { stored[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { object v; return stored.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { object v; return stored.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static void Save() { }
        public static void DeleteAll() { stored.Clear(); }
    }

    public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        public static void LoadLevel(string name) { Engine.Ask(name, 0); }
        public static void LoadLevel(int index) { Engine.Ask(Engine.levels[index], 0); }
        public static void LoadLevelAsync(string name) { Engine.Ask(name, 1); }

        public static void Quit()
        {
            Engine.quit = true;
            Engine.Print("quit");
        }
    }

    public class GUIStyle
    {
        public string name;
        public int fontSize;
        public float fixedWidth, fixedHeight;
        public RectOffset overflow = new RectOffset();
    }

    public class RectOffset { public int top, bottom; }

    public class GUISkin : Object
    {
        public GUIStyle horizontalScrollbar = new GUIStyle(), horizontalScrollbarThumb = new GUIStyle(), horizontalSlider = new GUIStyle();
    }

    /// <summary>Records each call for the frame; a control answers the frame's click when it falls in its rect.</summary>
    public static class GUI
    {
        static readonly GUISkin builtin = new GUISkin();
        static GUISkin current;

        public static GUISkin skin { get { return current ?? builtin; } set { current = value; } }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Engine.Record("Button", position, text, null, style);
            return Engine.Hit(position) != null;
        }

        public static void Label(Rect position, string text, GUIStyle style) { Engine.Record("Label", position, text, null, style); }

        public static void DrawTexture(Rect position, Texture image) { Engine.Record("Texture", position, null, image, null); }

        public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
        {
            if (Engine.Hit(position) != null) value = !value;
            Engine.Record("Toggle", position, "" + value, null, style);
            return value;
        }

        public static float HorizontalScrollbar(Rect position, float value, float size, float leftValue, float rightValue)
        {
            var p = Engine.Hit(position);
            // The size argument is ignored, and a click sets the value in proportion to where it
            // lands: 50 in on a 200-wide bar running 0 to 100 gives 25. In Unity, size is the
            // width of the thumb.
            if (p != null) value = leftValue + (p.Value.x - position.x) / position.width * (rightValue - leftValue);
            Engine.Record("Scrollbar", position, "" + value, null, skin.horizontalScrollbar);
            return value;
        }
    }

    public static class GUIUtility
    {
        /// <summary>
        /// This only records the call: unlike Unity, which rotates the GUI drawn afterwards by
        /// changing GUI.matrix, later calls here stay unrotated.
        /// </summary>
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { Engine.Record("Rotate", new Rect(pivotPoint.x, pivotPoint.y, 0f, 0f), "" + angle, null, null); }
    }
}
