// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI), which can't be had here: only the
// members the menu scripts call, and the engine's own part for them. A GameObject carries
// components; Awake runs when a component is added to an active object, Start once before its first
// Update, Update once a frame (Engine.Frame) for each component whose object is active and not
// destroyed, all called by reflection. No rendering, sound or input.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // There is one scene and it is never unloaded.
        }
    }

    public class GameObject : Object
    {
        public string name;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            if (component is MonoBehaviour behaviour)
            {
                Engine.behaviours.Add(behaviour);
                if (activeSelf)
                {
                    Engine.Call(behaviour, "Awake");
                }
            }
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message)
        {
            System.Console.WriteLine(message);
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
    }

    public class Transform : Component
    {
        public Vector3 eulerAngles;

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            eulerAngles = new Vector3(eulerAngles.x + xAngle, eulerAngles.y + yAngle, eulerAngles.z + zAngle);
        }
    }

    public class AudioSource : Component
    {
        public void Play()
        {
            System.Console.WriteLine("[sound] " + gameObject.name);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        internal static float frameSeconds;

        public static float deltaTime => frameSeconds * timeScale;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            return values.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public static class Application
    {
        public static event System.Action quitting;

        public static void OpenURL(string url)
        {
            System.Console.WriteLine("[open] " + url);
        }

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    /// <summary>
    /// The player loop, which Unity runs by itself: each Frame call is one frame.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static List<System.Action> posted = new List<System.Action>();

        /// <summary>
        /// Runs the action at the start of the next frame, as answers from outside reach the scripts.
        /// </summary>
        public static void Post(System.Action action)
        {
            posted.Add(action);
        }

        public static void Frame(float seconds)
        {
            Time.frameSeconds = seconds;
            var now = posted;
            posted = new List<System.Action>();
            now.ForEach(action => action());
            var live = behaviours.FindAll(b => !b.destroyed && !b.gameObject.destroyed && b.gameObject.activeSelf);
            foreach (var behaviour in live.FindAll(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            live.ForEach(behaviour => Call(behaviour, "Update"));
        }

        /// <summary>
        /// A fresh start of the player: no scene, nothing posted, no saved prefs, normal time.
        /// </summary>
        public static void Reset()
        {
            behaviours.Clear();
            posted.Clear();
            PlayerPrefs.values.Clear();
            Time.timeScale = 1;
        }

        internal static void Call(MonoBehaviour behaviour, string method)
        {
            behaviour.GetType()
                .GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, null);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
