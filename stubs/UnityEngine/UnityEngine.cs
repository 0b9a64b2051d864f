// A stand-in for the Unity engine, not Unity: only the members that the game's scripts call, and
// PlayMode, which the example drives in place of the engine's Play mode loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// A new object joins the open scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            SceneManager.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Calls the named method, whatever its access, on every script of this object.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var script in components.OfType<MonoBehaviour>())
            {
                script.Call(methodName, value);
            }
        }

        /// <summary>
        /// The open scene's first active object of that name, or null.
        /// </summary>
        public static GameObject Find(string name) => SceneManager.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// Runs the routine at once up to its first yield.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => PlayMode.Resume(routine);

        internal void Call(string method, params object[] args)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        }
    }

    /// <summary>
    /// Play mode's loop: the example runs its frames.
    /// </summary>
    public static class PlayMode
    {
        internal static readonly List<(IEnumerator routine, decimal until)> routines = new List<(IEnumerator, decimal)>();

        /// <summary>
        /// Advances the time by a frame, calls Start the first time then Update on the open scene's
        /// active scripts, then resumes each coroutine whose wait is over.
        /// </summary>
        public static void Frame()
        {
            Time.now += (decimal)Time.deltaTime;
            var objects = SceneManager.objects;
            foreach (var script in objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
            {
                if (SceneManager.objects != objects)
                {
                    return;
                }
                if (!script.started)
                {
                    script.started = true;
                    script.Call("Start");
                }
                script.Call("Update");
            }
            foreach (var waiting in routines.Where(r => r.until <= Time.now).ToList())
            {
                if (routines.Remove(waiting))
                {
                    Resume(waiting.routine);
                }
            }
        }

        /// <summary>
        /// Runs the routine to its next yield; one whose scene was closed meanwhile is dropped.
        /// </summary>
        internal static void Resume(IEnumerator routine)
        {
            var objects = SceneManager.objects;
            if (routine.MoveNext() && SceneManager.objects == objects)
            {
                routines.Add((routine, Time.now + ((WaitForSeconds)routine.Current).seconds));
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly decimal seconds;

        public WaitForSeconds(float seconds) => this.seconds = (decimal)seconds;
    }

    public static class Time
    {
        internal static decimal now;

        public static float time => (float)now;

        public static float deltaTime => 0.02f;
    }

    /// <summary>
    /// Held in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static int GetInt(string key) => values.GetValueOrDefault(key);

        public static void SetInt(string key, int value) => values[key] = value;

        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// The axes read the values that the example sets for held keys.
    /// </summary>
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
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

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00})");
    }

    public record struct Color(float r, float g, float b)
    {
        public static Color green => new Color(0, 1, 0);
        public static Color white => new Color(1, 1, 1);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 position;

        public void MovePosition(Vector2 position) => this.position = position;
    }

    public class Collider2D : Component
    {
    }

    public class SpriteRenderer : Component
    {
        public bool flipX;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public void SetInteger(string name, int value) => values[name] = value;

        public int GetInteger(string name) => values.GetValueOrDefault(name);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string activeScene;
        public static List<GameObject> objects = new List<GameObject>();

        /// <summary>
        /// The host's part: fills the scene that has just opened.
        /// </summary>
        public static Action<string> sceneLoaded;

        /// <summary>
        /// Destroys the open scene's objects, and so their coroutines, then opens the named one.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            objects = new List<GameObject>();
            PlayMode.routines.Clear();
            activeScene = sceneName;
            sceneLoaded?.Invoke(sceneName);
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public bool interactable = true;

        /// <summary>
        /// What a click runs, set as the inspector's OnClick would be.
        /// </summary>
        public Action onClick;
    }

    public class Image : Component
    {
        public Color color = Color.white;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
