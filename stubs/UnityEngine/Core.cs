// Stand-in for the Unity engine: the object model the scripts in src/ call (objects, components,
// behaviours, bodies, animators, sounds), written from those callers. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Marks a private field that a scene fills; Engine.Fill does that here.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        /// <summary>The object leaves the scene: Find no longer sees it and it gets no more messages.</summary>
        public static void Destroy(Object obj) => Engine.objects.Remove(obj as GameObject);

        /// <summary>The object stays when Engine.NewScene starts the next scene.</summary>
        public static void DontDestroyOnLoad(Object target) => Engine.persistent.Add(target as GameObject);
    }

    public class Sprite : Object { }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string name = "GameObject";
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        /// <summary>A new object joins the current scene, with a Transform.</summary>
        public GameObject()
        {
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>Only active objects of the scene are found.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);

        /// <summary>Calls the method of that name, private ones too, on every component that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToList())
            {
                Engine.Call(component, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    /// <summary>A parent carries its children's positions along; rotation and scale are only kept.</summary>
    public class Transform : Component
    {
        Vector3 localPosition;
        Transform parentTransform;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>Setting it keeps the world position, as in the engine.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform = value;
                position = world;
            }
        }
    }

    public class Collider : Component { }

    /// <summary>Forces added during a step go into the velocity in Engine.Step's physics part (mass 1).</summary>
    public class Rigidbody : Component
    {
        internal Vector3 force;
        public Vector3 velocity;

        public void AddForce(Vector3 force) => this.force = this.force + force;
    }

    /// <summary>Keeps the parameters it is given, a trigger as a bool that stays set; nothing animates.</summary>
    public class Animator : Component
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
        public bool GetBool(string name) => (bool)parameters.GetValueOrDefault(name, false);
        public float GetFloat(string name) => (float)parameters.GetValueOrDefault(name, 0f);
        public int GetInteger(string name) => (int)parameters.GetValueOrDefault(name, 0);
    }

    /// <summary>No sound is made; Play only marks it playing.</summary>
    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Calls the method of that name once that much scaled time has passed.</summary>
        public void Invoke(string methodName, float time) => Engine.invokes.Add((Engine.time + time, this, methodName));
    }
}
