// Stand-in for the Unity engine (namespace UnityEngine): only the members that src/ and example/ call.
// It draws no pixels and plays no sound; Engine is the host's handle to build scenes and run frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(Object obj)
        {
            // Only a GameObject can be destroyed in this stub, and a component throws an invalid
            // cast, unlike Unity, which also destroys a single component.
            GameObject gameObject = (GameObject) obj;
            gameObject.destroyed = true;
            Engine.destroyed.Add(gameObject);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((Component) target).gameObject.kept = true;
        }
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();
        private bool active = true;
        internal bool destroyed;
        internal bool kept;
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, where setting a tag not defined in
        /// the project throws.
        /// </summary>
        public string tag;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, unlike Unity, where a new GameObject has a
            // plain Transform.
            transform = AddComponent<RectTransform>();
            Engine.roots.Add(this);
        }

        public Transform transform { get; }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            if (transform is T existing) return existing;
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            if (!activeInHierarchy) return new T[0];
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        // Unity calls Awake, Start and Update by name, whatever their access.
        internal void Call(string method)
        {
            if (!gameObject.activeInHierarchy) return;
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            // World position is only the sum of local positions; scale and rotation play no part,
            // unlike Unity.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public void SetParent(Transform newParent)
        {
            Detach();
            // The local position is kept, so the world position moves with the new parent, unlike
            // Unity's SetParent, which keeps the world position by default.
            parent = newParent;
            if (parent == null) Engine.roots.Add(gameObject);
            else parent.children.Add(this);
        }

        internal void Detach()
        {
            if (parent == null) Engine.roots.Remove(gameObject);
            else parent.children.Remove(this);
        }

        // A copy, so that a loop may destroy the children it walks.
        public List<Transform>.Enumerator GetEnumerator()
        {
            return new List<Transform>(children).GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin;
        public Vector2 anchorMax;
        public Vector2 pivot;
        public Vector2 offsetMin;
        public Vector2 offsetMax;
        // The rectangle's size around its position, for the raycaster's hit test.
        public Vector2 sizeDelta;
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero
        {
            get { return new Vector2(0, 0); }
        }

        public static Vector2 one
        {
            get { return new Vector2(1, 1); }
        }

        public static Vector2 operator *(Vector2 v, float f)
        {
            return new Vector2(v.x * f, v.y * f);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public static Vector3 one
        {
            get { return new Vector3(1, 1, 1); }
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
        public float a;
    }

    public class Sprite : Object
    {
    }

    // Plays no sound: Play prints a line naming its object, and every sound lasts 30 s of unscaled time.
    public class AudioSource : Behaviour
    {
        private float endTime = -1;

        public bool isPlaying
        {
            get { return Time.unscaledTime < endTime; }
        }

        public void Play()
        {
            endTime = Time.unscaledTime + 30;
            Console.WriteLine("sound: " + gameObject.name);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime { get; internal set; }

        internal static float unscaledTime;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool mouseDown;

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message ?? "Null");
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (max - min) * (float) random.NextDouble();
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Environment.Exit(0);
        }
    }

    // The host's part: it builds each scene that is loaded, by name, and runs the frames.
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static string sceneToLoad;
        private static Action<string> buildScene;

        public static void Start(Action<string> build, string firstScene)
        {
            buildScene = build;
            build(firstScene);
        }

        // One frame: Awake for new behaviours, then Start, then Update; at its end the destroyed objects go and a loaded scene comes.
        public static void Frame(float seconds, bool mouseDown)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.unscaledTime += seconds;
            Input.mouseDown = mouseDown;
            List<MonoBehaviour> behaviours = roots.SelectMany(r => r.GetComponentsInChildren<MonoBehaviour>()).ToList();
            // Awake runs only at the next Frame here, unlike Unity, which calls it as soon as a
            // component is added to an active object.
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                behaviour.Call("Awake");
            }

            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }

            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.Call("Update");
            }

            foreach (GameObject gameObject in destroyed)
            {
                gameObject.transform.Detach();
            }

            destroyed.Clear();
            if (sceneToLoad == null) return;
            roots.RemoveAll(g => !g.kept);
            string scene = sceneToLoad;
            sceneToLoad = null;
            buildScene(scene);
        }
    }
}
