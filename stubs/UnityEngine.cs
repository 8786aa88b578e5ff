// Stand-in for the game engine's scripting API (namespace UnityEngine), written from what src/
// calls: objects, components and frames, vectors and rotations, input, the immediate-mode GUI and
// saved preferences. It renders nothing, simulates no physics and plays no sound: what a player
// would see or hear is written to standard output, one line each, and Engine lets a host drive it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine: the objects in play and the frame loop.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>
        /// What the last OnGUI pass drew, one line an item.
        /// </summary>
        public static IReadOnlyList<string> Drawn => GUI.drawn;

        internal static void Say(string line) => Console.WriteLine(line);

        internal static string Number(float value) => value.ToString("0.###", CultureInfo.InvariantCulture);

        /// <summary>
        /// Awake then Start for components new to play, then Update, then OnGUI on each; objects
        /// destroyed meanwhile leave play after it.
        /// </summary>
        public static void Frame()
        {
            var components = objects.SelectMany(o => o.components).ToList();
            var starting = components.Where(c => !c.started).ToList();
            foreach (var c in starting)
            {
                c.started = true;
                Call(c, "Awake");
            }
            foreach (var c in starting) Call(c, "Start");
            foreach (var c in components) Call(c, "Update");
            GUI.drawn.Clear();
            foreach (var c in components) Call(c, "OnGUI");
            objects.RemoveAll(o => o.destroyed);
            Input.EndFrame();
        }

        /// <summary>
        /// Calls a method by name whatever its access, as the engine calls a script's messages;
        /// an exception is logged and play goes on.
        /// </summary>
        internal static void Call(Component component, string method, object value = null)
        {
            var found = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (found == null) return;
            try
            {
                found.Invoke(component, found.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Say("Exception " + e.InnerException.Message);
            }
        }

        /// <summary>
        /// Empties the scene and sets input, time, screen and sound back as at launch.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            GUI.drawn.Clear();
            Input.Release();
            Time.timeScale = 1;
            Screen.width = 800;
            Screen.height = 480;
            AudioListener.volume = 1;
        }
    }

    public class Object
    {
        private string ownName;

        public virtual string name { get => ownName; set => ownName = value; }

        public static void Destroy(GameObject obj)
        {
            obj.destroyed = true;
            Engine.Say("Destroy " + obj.name);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            // The copies are marked as not started, so their Awake and Start wait for the next
            // Frame; Unity calls Awake on an active clone during Instantiate itself.
            foreach (var c in original.components.Skip(1)) copy.components.Add(c.CopyTo(copy));
            Engine.Say("Instantiate " + copy.name);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        internal bool destroyed;

        public string tag = "Untagged";

        /// <summary>
        /// A new object in play, as a scene would hold it.
        /// </summary>
        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inPlay)
        {
            this.name = name;
            AddComponent<Transform>();
            if (inPlay) Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// Inspector references that nobody has set get blank placeholders named after the field.
        /// </summary>
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.GetValue(component) == null) field.SetValue(component, Placeholder(field.FieldType, field.Name));
            }
            components.Add(component);
            return component;
        }

        private static object Placeholder(Type type, string name)
        {
            if (type == typeof(Texture)) return new Texture { name = name };
            if (type == typeof(AudioClip)) return new AudioClip { name = name };
            if (type == typeof(GUIStyle)) return new GUIStyle();
            if (type == typeof(GameObject)) return new GameObject(name, false);
            if (type == typeof(Transform)) return new GameObject(name, false).transform;
            return null;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName, object value)
        {
            // A component without the named method is skipped in silence, and an object where no
            // component has it gives no error at all, whereas Unity's SendMessage by default logs
            // an error when nothing receives the message.
            foreach (var c in components.ToList()) Engine.Call(c, methodName, value);
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => !o.destroyed && o.name == name);
    }

    public class Component : Object
    {
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public Transform transform => gameObject.transform;

        public Renderer renderer => Get<Renderer>();

        public AudioSource audio => Get<AudioSource>();

        public Animation animation => Get<Animation>();

        public Rigidbody rigidbody => Get<Rigidbody>();

        /// <summary>
        /// A missing component is added and returned here, whereas Unity's shortcut properties
        /// return null when the object has no such component.
        /// </summary>
        private T Get<T>() where T : Component => gameObject.GetComponent<T>() ?? gameObject.AddComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.started = false;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }

        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public void Rotate(Vector3 axis, float angle) => rotation = rotation * Quaternion.AngleAxis(angle, axis);
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class AudioSource : Component
    {
        public void Play() => Engine.Say("Play " + name);

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.Say("PlayClipAtPoint " + clip.name);
    }

    public class Animation : Component
    {
        public void Play(string animation) => Engine.Say("Animation " + animation);
    }

    /// <summary>
    /// Velocity is kept but not applied: nothing moves or falls by itself.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }

        public Vector3 position { get => transform.position; set => transform.position = value; }

        /// <summary>
        /// The position changes at once here, whereas Unity's MovePosition takes effect during the
        /// next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) => transform.position = position;
    }

    public class Camera : Component
    {
        /// <summary>
        /// The first camera in play; a scene without one gets one.
        /// </summary>
        public static Camera mainCamera =>
            Engine.objects.SelectMany(o => o.components).OfType<Camera>().FirstOrDefault()
            ?? new GameObject("Main Camera").AddComponent<Camera>();
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public Collider collider { get; set; }

        public GameObject gameObject => collider.gameObject;

        public ContactPoint[] contacts { get; set; }
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
    }

    public class Texture : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class GUIStyle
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

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0, 1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 operator *(float d, Vector3 a) => a * d;

        public override string ToString() => $"({Engine.Number(x)}, {Engine.Number(y)}, {Engine.Number(z)})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            float length = MathF.Sqrt(Dot(axis, axis));
            float half = angle * MathF.PI / 360, s = MathF.Sin(half) / length;
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, MathF.Cos(half));
        }

        /// <summary>
        /// Turns about z, then x, then y, in degrees.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) =>
            AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, new Vector3(0, 0, 1));

        /// <summary>
        /// The shortest turn that takes the direction from to the direction to.
        /// </summary>
        public static Quaternion FromToRotation(Vector3 from, Vector3 to)
        {
            float lengths = MathF.Sqrt(Dot(from, from) * Dot(to, to)), cos = Dot(from, to) / lengths;
            if (cos < -0.99999f)
            {
                var side = Cross(new Vector3(1, 0, 0), from);
                return AngleAxis(180, Dot(side, side) > 1e-6f ? side : Cross(Vector3.up, from));
            }
            var axis = Cross(from, to) * (1 / lengths);
            float n = MathF.Sqrt(Dot(axis, axis) + (1 + cos) * (1 + cos));
            return new Quaternion(axis.x / n, axis.y / n, axis.z / n, (1 + cos) / n);
        }

        private static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

        private static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        public override string ToString() => $"({Engine.Number(x)}, {Engine.Number(y)}, {Engine.Number(z)}, {Engine.Number(w)})";
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;

        public override string ToString() => $"{Engine.Number(x)} {Engine.Number(y)} {Engine.Number(width)} {Engine.Number(height)}";
    }

    public enum KeyCode
    {
        Escape,
    }

    public enum TouchPhase
    {
        Stationary,
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>
    /// Input for the coming frame, set by the host: keys pressed stay held until released, a
    /// press and a click last one frame, touches are still and in screen pixels with y up.
    /// </summary>
    public static class Input
    {
        private static readonly HashSet<string> held = new HashSet<string>(), pressed = new HashSet<string>();

        private static readonly List<Touch> touches = new List<Touch>();

        internal static Vector2? click;

        public static bool GetKey(string name) => held.Contains(name);

        public static bool GetKey(KeyCode key) => GetKey(key.ToString().ToLowerInvariant());

        public static bool GetKeyDown(string name) => pressed.Contains(name);

        public static int touchCount => touches.Count;

        public static Touch GetTouch(int index) => touches[index];

        public static void HoldKey(string name)
        {
            held.Add(name);
            pressed.Add(name);
        }

        public static void AddTouch(float x, float y) => touches.Add(new Touch { phase = TouchPhase.Stationary, position = new Vector2(x, y) });

        /// <summary>
        /// A click at a GUI point, y down.
        /// </summary>
        public static void SetClick(float x, float y) => click = new Vector2(x, y);

        public static void Release()
        {
            held.Clear();
            touches.Clear();
            EndFrame();
        }

        internal static void EndFrame()
        {
            pressed.Clear();
            click = null;
        }
    }

    /// <summary>
    /// A click goes to the first button of the frame that holds it, and is used up there.
    /// </summary>
    public static class GUI
    {
        internal static readonly List<string> drawn = new List<string>();

        public static bool Button(Rect position, string text) => Press(position, Quote(text));

        public static bool Button(Rect position, string text, GUIStyle style) => Press(position, Quote(text));

        public static bool Button(Rect position, Texture image, GUIStyle style) => Press(position, image.name);

        public static void DrawTexture(Rect position, Texture image) => drawn.Add($"Texture {position} {image.name}");

        public static void TextArea(Rect position, string text, GUIStyle style) => drawn.Add($"TextArea {position} {Quote(text)}");

        private static bool Press(Rect position, string content)
        {
            drawn.Add($"Button {position} {content}");
            if (Input.click is Vector2 point && position.Contains(point))
            {
                Input.click = null;
                return true;
            }
            return false;
        }

        private static string Quote(string text) => "\"" + text.Replace("\n", "\\n") + "\"";
    }

    /// <summary>
    /// Kept as key=value lines in a plain text file in the working folder, so saves outlast a run.
    /// </summary>
    public static class PlayerPrefs
    {
        public const string FileName = "PlayerPrefs.txt";

        public static int GetInt(string key) => GetInt(key, 0);

        public static int GetInt(string key, int defaultValue) => Read().TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            var saved = Read();
            saved[key] = value;
            File.WriteAllLines(FileName, saved.Select(p => p.Key + "=" + p.Value));
        }

        private static Dictionary<string, int> Read() => !File.Exists(FileName)
            ? new Dictionary<string, int>()
            : File.ReadLines(FileName).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
    }

    public static class Screen
    {
        public static int width = 800, height = 480;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // Width and height change at once here, whereas Unity applies a new resolution only
            // after the current frame.
            Screen.width = width;
            Screen.height = height;
            Engine.Say($"SetResolution {width} {height}");
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>
        /// One fixed step of 0.02 s, scaled.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Say("Log " + message);
    }

    public static class Application
    {
        /// <summary>
        /// Nothing is loaded or torn down, and the scene's objects stay in play, whereas Unity
        /// replaces the scene with the named level.
        /// </summary>
        public static void LoadLevel(string name) => Engine.Say("LoadLevel " + name);

        /// <summary>
        /// Play goes on after this line, whereas Unity closes the player.
        /// </summary>
        public static void Quit() => Engine.Say("Quit");

        /// <summary>
        /// Only the line is written, whereas Unity opens the address in the system's browser.
        /// </summary>
        public static void OpenURL(string url) => Engine.Say("OpenURL " + url);
    }
}
