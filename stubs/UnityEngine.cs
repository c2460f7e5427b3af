// stand-in for the Unity engine: only the members that the project's scripts call; nothing is drawn or played
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class HideInInspector : Attribute
    {
    }

    public class ExecuteInEditMode : Attribute
    {
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class Object
    {
        public string name;
        internal bool kept;

        /// <summary>
        /// This stub tests only for a null reference, unlike Unity, where a destroyed object also
        /// converts to false.
        /// </summary>
        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        // copies a game object into the scene with copies of its components, and wakes them at once
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be the original here, unlike Unity, which also instantiates
            // components and assets.
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (var c in source.components) {
                var component = (Component)c.MemberwiseClone();
                component.gameObject = copy;
                if (component is MonoBehaviour b)
                    b.woken = b.started = false;
                copy.components.Add(component);
            }
            Engine.Wake(copy);
            return copy;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            target.kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            // This stub only sets the flag, unlike Unity, whose SetActive also calls OnEnable or
            // OnDisable on the object's behaviours.
            activeSelf = value;
        }

        public static GameObject Find(string name)
        {
            return Engine.scene.FirstOrDefault(g => g.activeSelf && g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.scene.FirstOrDefault(g => g.activeSelf && g.tag == tag);
        }

        // calls the method, public or not, on each of the object's components
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToList())
                c.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public AudioSource audio
        {
            get { return gameObject.GetComponent<AudioSource>(); }
        }

        internal object Call(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return null;
            var parameters = method.GetParameters();
            return method.Invoke(this, parameters.Length == 0 ? null : new[] { Convert.ChangeType(value, parameters[0].ParameterType) });
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool woken, started;

        public void Invoke(string methodName, float time)
        {
            Engine.Later(this, time, () => Call(methodName));
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3 { x = 1, y = 1, z = 1 };
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class SpriteRenderer : Component
    {
    }

    public class Camera : Component
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume;
        public bool loop;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Shader : Object
    {
    }

    public class GUISkin : Object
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
    }

    public struct Quaternion
    {
    }

    public struct Color
    {
        public float r, g, b, a;

        public static Color red = new Color { r = 1, a = 1 };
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

        public bool Contains(Vector2 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }
    }

    public static class PlayerPrefs
    {
        // kept in memory for the process
        static Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static float GetFloat(string key)
        {
            return values.TryGetValue(key, out var value) && value is float f ? f : 0;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out var value) && value is int i ? i : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Mathf
    {
        public static float MoveTowards(float current, float target, float maxDelta)
        {
            if (Math.Abs(target - current) <= maxDelta)
                return target;
            return current + Math.Sign(target - current) * maxDelta;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// This stub has a fixed size, unlike Unity, which reports the real screen or window.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Application
    {
        public static string loadedLevelName;

        // drops the scene's objects but those kept by DontDestroyOnLoad; the host puts the new scene's objects in
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Engine.scene.RemoveAll(g => !g.kept);
        }
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public string name;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();

        /// <summary>
        /// This stub keeps only the name, unlike Unity, which looks the style up by that name in
        /// the current skin.
        /// </summary>
        public static implicit operator GUIStyle(string name)
        {
            return new GUIStyle { name = name };
        }
    }

    public class Event
    {
        public static Event current = new Event();

        // set by the host: the mouse on the screen, and whether this frame's event is a click
        public Vector2 mouse;
        public bool click;

        // inside a group, relative to it
        public Vector2 mousePosition
        {
            get { return new Vector2(mouse.x - GUI.offset.x, mouse.y - GUI.offset.y); }
        }
    }

    public static class GUI
    {
        public static GUISkin skin;
        // what each call drew this frame, on the screen, for the host to print
        public static List<(string kind, Rect rect, string content)> drawn = new List<(string, Rect, string)>();
        internal static Vector2 offset;
        static Stack<Vector2> groups = new Stack<Vector2>();

        public static void BeginGroup(Rect position, string text, GUIStyle style)
        {
            Draw(style.name, position, text);
            groups.Push(offset);
            offset = new Vector2(offset.x + position.x, offset.y + position.y);
        }

        public static void EndGroup()
        {
            offset = groups.Pop();
        }

        public static bool Button(Rect position, Texture image)
        {
            Draw("Button", position, image.name);
            // A single click flag with the mouse inside is enough here, unlike Unity, which
            // returns true on a press and release over the button.
            return Event.current.click && position.Contains(Event.current.mousePosition);
        }

        public static void Label(Rect position, Texture image)
        {
            Draw("Label", position, image.name);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Draw("Label", position, text);
        }

        static void Draw(string kind, Rect position, string content)
        {
            drawn.Add((kind, new Rect(offset.x + position.x, offset.y + position.y, position.width, position.height), content));
        }
    }

    // the host's part, which the Unity player does: one frame of its loop over the active scene objects
    public static class Engine
    {
        public static List<GameObject> scene = new List<GameObject>();
        // Invoke calls and coroutines that wait, each going on at its time while its object is in the scene
        static List<(MonoBehaviour owner, float time, Action next)> waiting = new List<(MonoBehaviour, float, Action)>();

        // a prefab: out of the scene, so it does not wake, update or get found
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            scene.Remove(prefab);
            return prefab;
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (var g in scene.Where(g => g.activeSelf).ToList())
                Wake(g);
            foreach (var b in Behaviours().Where(b => !b.started)) {
                b.started = true;
                Run(b, b.Call("Start") as IEnumerator);
            }
            foreach (var b in Behaviours())
                b.Call("Update");
            foreach (var w in waiting.Where(w => w.time <= Time.time).ToList()) {
                waiting.Remove(w);
                if (scene.Contains(w.owner.gameObject))
                    w.next();
            }
            GUI.drawn.Clear();
            // OnGUI is called once per frame here, unlike Unity, which calls it for each GUI
            // event, such as layout and repaint.
            foreach (var b in Behaviours())
                b.Call("OnGUI");
            Event.current.click = false;
        }

        internal static void Wake(GameObject g)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().Where(b => !b.woken).ToList()) {
                b.woken = true;
                b.Call("Awake");
            }
        }

        internal static void Later(MonoBehaviour owner, float seconds, Action next)
        {
            waiting.Add((owner, Time.time + seconds, next));
        }

        // runs a coroutine to its next yield, and on after the WaitForSeconds it yields
        static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine != null && routine.MoveNext())
                Later(owner, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => Run(owner, routine));
        }

        static List<MonoBehaviour> Behaviours()
        {
            return scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        }
    }
}
