// A plain stand-in for the Unity engine: only the members the game's scripts call, what a host
// needs to build a scene, and the frame loop. It draws nothing; the host prints what is visible.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { None, Backspace, Escape, Alpha1, Alpha2, Alpha3, Alpha4 }

    /// <summary>
    /// The frame loop: Awake and Start once, then Update every frame, on the behaviours of active
    /// game objects in the order they were added.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();

        public static IReadOnlyList<GameObject> Objects => objects;
        public static bool Quitting { get; internal set; }

        /// <summary>Empties the scene, for a new one.</summary>
        public static void Clear()
        {
            objects.Clear();
            behaviours.Clear();
            destroyed.Clear();
            Quitting = false;
        }

        /// <summary>Runs one frame; the keys are those pressed since the last one (None: a key
        /// with no code of its own).</summary>
        public static void Frame(float deltaTime, params KeyCode[] keys)
        {
            Time.deltaTime = deltaTime;
            Input.keys = keys;
            foreach (string method in new[] { "Awake", "Start", "Update" })
            {
                foreach (MonoBehaviour b in behaviours.ToList())
                {
                    if (b.gameObject.activeSelf && (method == "Update" || b.calls.Add(method)))
                    {
                        b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
                    }
                }
            }
            foreach (GameObject o in destroyed)
            {
                objects.Remove(o);
                behaviours.RemoveAll(b => b.gameObject == o);
            }
            destroyed.Clear();
        }
    }

    public class Sprite
    {
        public string name;
    }

    public class GameObject
    {
        public string name;
        public Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Unity calls Awake on an added behaviour immediately when the object is active. This stub
        /// only lists the behaviour, and Awake and Start wait for the next Engine.Frame.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour b)
            {
                Engine.behaviours.Add(b);
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(GameObject obj)
        {
            Engine.destroyed.Add(obj);
        }
    }

    public class MonoBehaviour : Component
    {
        internal readonly HashSet<string> calls = new HashSet<string>();
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool enabled = true;
        public int sortingOrder;
    }

    public class Rigidbody2D : Component
    {
    }

    public class Transform
    {
        public Vector3 position;
        /// <summary>
        /// Always (1, 0, 0) in this stub, whereas in Unity it turns with the transform's rotation.
        /// </summary>
        public Vector3 right => new Vector3(1f, 0f, 0f);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public static class Mathf
    {
        public static float Floor(float f) => (float)System.Math.Floor(f);
    }

    public static class Time
    {
        /// <summary>
        /// Set to whatever the host passes to Frame, where Unity measures it itself.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static KeyCode[] keys = { };

        public static bool anyKeyDown => keys.Length > 0;

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard output rather than to Unity's log.
        /// </summary>
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>
        /// Only sets the flag the host loop checks, where Unity's Quit ends the running player.
        /// </summary>
        public static void Quit() => Engine.Quitting = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public bool enabled = true;
    }
}
