// Stand-in for the Unity engine, which can't be had here: only the members that the game's scripts
// call, plus Engine, the host's part (a frame step and a clean slate). Not the engine itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<(float at, MonoBehaviour target, string name)> invokes = new List<(float, MonoBehaviour, string)>();
        internal static List<IEnumerator> routines = new List<IEnumerator>();
        internal static float Now;

        /// <summary>One frame of the given seconds: Start, Update, due Invokes, then coroutines and tweens.</summary>
        public static void Step(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Now += Time.deltaTime;
            // Only the object's own activeSelf is checked here, so a script under an inactive
            // parent still gets Start and Update, unlike Unity, which needs the whole hierarchy
            // active.
            var active = behaviours.Where(b => b.gameObject.activeSelf).ToArray();
            foreach (var b in active.Where(b => !b.started))
            {
                b.started = true;
                b.Send("Start");
            }
            foreach (var b in active)
                b.Send("Update");
            foreach (var due in invokes.Where(i => i.at <= Now).ToArray())
            {
                invokes.Remove(due);
                due.target.Send(due.name);
            }
            // Every yielded value waits exactly one frame here, and routines keep running after
            // their object is deactivated; Unity honours yield instructions such as WaitForSeconds
            // and stops a deactivated object's coroutines.
            foreach (var routine in routines.ToArray())
                if (!routine.MoveNext())
                    routines.Remove(routine);
        }

        /// <summary>Forgets every object, timer, saved pref and input, as a new run of the game.</summary>
        public static void Reset()
        {
            behaviours.Clear();
            invokes.Clear();
            routines.Clear();
            Now = 0;
            Time.timeScale = 1;
            PlayerPrefs.values.Clear();
            Input.HeldKeys.Clear();
            Input.Touches.Clear();
        }
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            foreach (var type in types)
                AddComponent(type);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.type) == null)
                    AddComponent(required.type);
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            if (component is Transform replacement)
            {
                replacement.parent = transform?.parent;
                components.Remove(transform);
                transform = replacement;
            }
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.behaviours.Add(behaviour);
                if (activeSelf)
                    behaviour.Activate();
            }
            return component;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        /// <summary>
        /// Deactivating sends no OnDisable and leaves children untouched here, unlike Unity, which
        /// calls OnDisable and makes the children inactive in the hierarchy along with the parent.
        /// </summary>
        public void SetActive(bool value)
        {
            bool enabling = value && !activeSelf;
            activeSelf = value;
            if (enabling)
                foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
                    behaviour.Activate();
        }

        /// <summary>Calls the named method on this object's scripts.</summary>
        public void SendMessage(string methodName, object value)
        {
            // Here inactive objects still get the message and a missing method is passed over
            // silently; Unity sends no messages to inactive objects and by default logs an error
            // when no script has the method.
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
                behaviour.Send(methodName, value);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            for (var t = transform; t != null; t = t.parent)
                t.gameObject.SendMessage(methodName, value);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            Send("OnEnable");
        }

        MethodInfo Find(string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                if (type.GetMethod(name, flags) is MethodInfo method)
                    return method;
            return null;
        }

        internal void Send(string name, object value = null)
        {
            var method = Find(name);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        public void Invoke(string methodName, float time) => Engine.invokes.Add((Engine.Now + time, this, methodName));

        /// <summary>Runs the first part at once, the rest in later frames.</summary>
        public void StartCoroutine(string methodName)
        {
            var routine = (IEnumerator)Find(methodName).Invoke(this, null);
            if (routine.MoveNext())
                Engine.routines.Add(routine);
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localScale = Vector3.one;
        /// <summary>
        /// This is a plain field kept as assigned, whereas Unity derives eulerAngles from the
        /// rotation, so reading it back there gives angles normalized to 0–360.
        /// </summary>
        public Vector3 eulerAngles;
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
        /// <summary>
        /// Here the property is write-only and drops z, whereas Unity's anchoredPosition3D can also
        /// be read and keeps z.
        /// </summary>
        public Vector3 anchoredPosition3D { set => anchoredPosition = new Vector2(value.x, value.y); }
    }

    public class Canvas : Component { public Camera worldCamera; }
    public class Camera { }
    public class Sprite { }
    public class SpriteRenderer : Component { public Sprite sprite; }
    public class Collider2D : Component { }
    public class BoxCollider2D : Collider2D { }
    public enum SendMessageOptions { DontRequireReceiver }
    public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow }
    public struct Touch { public Vector2 position; }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    /// <summary>No browser here: prints the address.</summary>
    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    /// <summary>Holds the keys and touches that the host sets.</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> HeldKeys = new HashSet<KeyCode>();
        public static readonly List<Touch> Touches = new List<Touch>();
        public static bool GetKey(KeyCode key) => HeldKeys.Contains(key);
        public static int touchCount => Touches.Count;
        public static Touch GetTouch(int index) => Touches[index];
    }

    /// <summary>
    /// For a canvas that fills the screen: a RectTransform sits at its parent's screen position plus its
    /// anchoredPosition, the root canvas at half its sizeDelta.
    /// </summary>
    public static class RectTransformUtility
    {
        /// <summary>
        /// Pivot, anchors, scale and the camera are ignored here, while Unity's conversions take
        /// all of them into account.
        /// </summary>
        static Vector2 ScreenPosition(RectTransform rect) =>
            rect.parent is RectTransform parent ? ScreenPosition(parent) + rect.anchoredPosition : rect.sizeDelta / 2;

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = screenPoint - ScreenPosition(rect);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            var offset = screenPoint - ScreenPosition(rect);
            return Math.Abs(offset.x) <= rect.sizeDelta.x / 2 && Math.Abs(offset.y) <= rect.sizeDelta.y / 2;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 right => new Vector2(1, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y);
        public Vector2 normalized => magnitude > 1e-5f ? this / magnitude : new Vector2(0, 0);
        public void Normalize() => this = normalized;
        public static Vector2 Lerp(Vector2 a, Vector2 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class Image : Component { public Sprite sprite; }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Scenes are not written here: prints the scene's name.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => System.Console.WriteLine("LoadScene " + sceneName);
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction listeners;
        public void AddListener(UnityAction call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }

    public abstract class UnityEvent<T0> { }
}

namespace UnityEngine.Serialization
{
    public class FormerlySerializedAsAttribute : Attribute { }
}
