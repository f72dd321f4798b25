// Stand-in for the Unity engine: the engine's own part, which tests and example/ drive as the host.
// It fills serialized fields, starts, loads and steps a scene and presses keys. It has no rendering,
// no collision detection (callers deliver trigger contacts with SendMessage) and no scene files.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Seconds of scaled time in one physics step.</summary>
        public const float step = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> persistent = new HashSet<GameObject>();
        internal static readonly List<(double due, MonoBehaviour target, string method)> invokes =
            new List<(double, MonoBehaviour, string)>();
        static readonly HashSet<Component> loaded = new HashSet<Component>();
        static int steps;

        internal static double time => steps * (double)step;

        /// <summary>Sets the component's fields by name, private ones too, as loading a scene does.</summary>
        public static T Fill<T>(T component, params (string field, object value)[] fields) where T : Component
        {
            foreach ((string field, object value) in fields)
            {
                component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .SetValue(component, value);
            }
            return component;
        }

        /// <summary>
        /// Starts the scene of that name: the last scene's objects are forgotten but those kept by
        /// DontDestroyOnLoad; time runs again from 0 and no key is held.
        /// </summary>
        public static void NewScene(string name)
        {
            objects.RemoveAll(o => !persistent.Contains(o));
            invokes.Clear();
            Input.held.Clear();
            Input.down.Clear();
            Input.once.Clear();
            Time.timeScale = 1;
            steps = 0;
            SceneManager.active = name;
        }

        /// <summary>Awake on every object not loaded yet, then Start on each of them.</summary>
        public static void Load()
        {
            List<Component> components = objects.SelectMany(o => o.components).Where(c => loaded.Add(c)).ToList();
            components.ForEach(c => Call(c, "Awake"));
            components.ForEach(c => Call(c, "Start"));
        }

        /// <summary>
        /// Runs physics steps: while time runs, FixedUpdate on the active objects, then each body's
        /// force goes into its velocity and the velocity into its position, scaled time advances and
        /// due Invoke calls run; then Update. Keys pressed for one step are released at its end.
        /// </summary>
        public static void Step(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                if (Time.timeScale > 0)
                {
                    Send("FixedUpdate");
                    foreach (Rigidbody body in objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
                    {
                        body.velocity = body.velocity + body.force * step;
                        body.force = Vector3.zero;
                        body.transform.position = body.transform.position + body.velocity * step;
                    }
                    steps++;
                    // The float step is not exactly 0.02, so a due time counts as reached within 1e-6 s.
                    foreach (var call in invokes.Where(c => c.due <= time + 1e-6).ToList())
                    {
                        invokes.Remove(call);
                        Call(call.target, call.method);
                    }
                }
                Send("Update");
                Input.down.Clear();
                Input.held.ExceptWith(Input.once);
                Input.once.Clear();
            }
        }

        /// <summary>Holds the key down from the next step until Release.</summary>
        public static void Hold(KeyCode key)
        {
            if (Input.held.Add(key))
            {
                Input.down.Add(key);
            }
        }

        public static void Release(KeyCode key) => Input.held.Remove(key);

        /// <summary>Presses the key for the next step only.</summary>
        public static void Press(KeyCode key)
        {
            Input.held.Add(key);
            Input.down.Add(key);
            Input.once.Add(key);
        }

        static void Send(string message)
        {
            foreach (GameObject o in objects.ToList())
            {
                foreach (Component component in o.components.ToList())
                {
                    // Checked before each component, as an earlier one may have hidden the object.
                    if (o.activeSelf)
                    {
                        Call(component, message);
                    }
                }
            }
        }

        internal static void Call(Component component, string name, object value = null)
        {
            MethodInfo method = component.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null,
                method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }
}
