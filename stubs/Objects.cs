// Stand-in for the Unity engine's object model (objects, components, behaviours, transforms),
// with only the members the game's scripts use. Not the engine: a plain replacement that lets the
// scripts run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>Lets `if (obj)` ask whether an object is there.</summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);

        /// <summary>
        /// Makes a new, active object named like the original plus "(Clone)" at the given place. The
        /// original stands for a prefab asset: its components are not copied.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject)original;
            var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.transform.localScale = source.transform.localScale;
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name => gameObject.name;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set { on = value; Switched(); }
        }

        /// <summary>Called when the behaviour is switched on or off.</summary>
        internal virtual void Switched() { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started, wasRunning;
        internal readonly Action onEnable, start, update, onGUI;

        public MonoBehaviour()
        {
            onEnable = Message("OnEnable");
            start = Message("Start");
            update = Message("Update");
            onGUI = Message("OnGUI");
        }

        /// <summary>Whether the frame loop calls this behaviour.</summary>
        internal bool runs => enabled && gameObject.activeInHierarchy;

        /// <summary>Calls OnEnable if the behaviour has come to run since it last ran.</summary>
        internal override void Switched()
        {
            if (runs && !wasRunning) onEnable?.Invoke();
            wasRunning = runs;
        }

        Action Message(string method)
        {
            var found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return found != null && found.ReturnType == typeof(void) ? (Action)found.CreateDelegate(typeof(Action), this) : null;
        }

        public static void print(object message) => Console.WriteLine(message);

        /// <summary>Runs the routine up to its first yield now, the rest in later frames.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Renderer renderer => GetComponent<Renderer>();

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>The first component that is a T.</summary>
        public T GetComponent<T>() where T : Component
        {
            foreach (var component in components)
                if (component is T found) return found;
            return null;
        }

        /// <summary>Calls the named method, with the value, on each behaviour of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var behaviour in components.ToArray())
                (behaviour as MonoBehaviour)?.GetType()
                    .GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(behaviour, new[] { value });
        }

        public static GameObject Find(string name) => Engine.objects.Find(o => o.activeInHierarchy && o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.activeInHierarchy && o.tag == tag);
    }

    /// <summary>
    /// Place, size and rotation of an object. A parent only hides its children; positions are not
    /// parented, so position and localPosition are one.
    /// </summary>
    public class Transform : Component
    {
        Vector3 euler;

        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Transform parent;

        public Vector3 localPosition { get => position; set => position = value; }

        /// <summary>Euler degrees, each read back in 0..360.</summary>
        public Vector3 eulerAngles
        {
            get => euler;
            set => euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        public Quaternion rotation { get => new Quaternion { eulerAngles = euler }; set => eulerAngles = value.eulerAngles; }
        public Quaternion localRotation => rotation;

        public void Rotate(Vector3 angles) => eulerAngles = euler + angles;
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(float x, float y, float z) => position = position + Turn(new Vector3(x, y, z));

        /// <summary>Turns the object's forward axis (+z) toward the target.</summary>
        public void LookAt(Transform target)
        {
            var d = target.position - position;
            eulerAngles = new Vector3(-Degrees(Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z))), Degrees(Math.Atan2(d.x, d.z)), 0f);
        }

        static float Wrap(float degrees) => (degrees % 360f + 360f) % 360f;

        static float Degrees(double radians) => (float)(radians * 180.0 / Math.PI);

        /// <summary>Turns a vector by this rotation: about z, then x, then y, as the engine does.</summary>
        Vector3 Turn(Vector3 v)
        {
            double r = euler.z * Math.PI / 180.0, c = Math.Cos(r), s = Math.Sin(r);
            double x = v.x * c - v.y * s, y = v.x * s + v.y * c, z = v.z;
            r = euler.x * Math.PI / 180.0; c = Math.Cos(r); s = Math.Sin(r);
            (y, z) = (y * c - z * s, y * s + z * c);
            r = euler.y * Math.PI / 180.0; c = Math.Cos(r); s = Math.Sin(r);
            (x, z) = (x * c + z * s, -x * s + z * c);
            return new Vector3((float)x, (float)y, (float)z);
        }
    }
}
