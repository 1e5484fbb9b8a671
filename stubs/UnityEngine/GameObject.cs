// Stand-in for the Unity engine (not the engine itself): game objects, components and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool prefab;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; internal set; } = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Host.objects.Add(this);
            foreach (var type in components) AddComponent(type);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Activating wakes behaviours that have not woken; deactivating stops their coroutines.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Host.Wake(this);
            else foreach (var behaviour in Host.Behaviours(this)) behaviour.StopAllCoroutines();
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
            {
                if (component is T found) return found;
            }
            return default;
        }

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            Attach(component);
            Host.Wake(this);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        /// <summary>
        /// Calls the named method, private ones too, on every behaviour of an active object, disabled
        /// ones included, and starts it as a coroutine when it returns IEnumerator.
        /// </summary>
        public void SendMessage(string methodName) => Host.Send(this, methodName, new object[0]);

        public void SendMessage(string methodName, object value) => Host.Send(this, methodName, new[] { value });

        public static GameObject FindGameObjectWithTag(string tag) => Host.objects.Find(o => o.tag == tag && Host.Running(o));

        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.FindAll(o => o.tag == tag && Host.Running(o)).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> routines = new List<Coroutine>();

        /// <summary>
        /// Runs the routine at once up to its first yield; the host resumes it after Update.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(routine);
            routines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Host.Invoke(this, methodName, new object[0]));

        public void StopAllCoroutines()
        {
            foreach (var coroutine in routines) coroutine.done = true;
            routines.Clear();
        }
    }

    public sealed class Coroutine
    {
        readonly IEnumerator routine;
        int frame;
        double resumeAt;
        internal bool done;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }

        internal bool Ready => !done && frame < Time.frameCount && Time.clock >= resumeAt - 1e-6;

        /// <summary>
        /// A step that throws ends the coroutine there, and the error is written to the console's
        /// error stream, as the engine does.
        /// </summary>
        internal void Step()
        {
            frame = Time.frameCount;
            try
            {
                if (!routine.MoveNext()) done = true;
                else resumeAt = routine.Current is WaitForSeconds wait ? Time.clock + wait.seconds : 0;
            }
            catch (Exception e)
            {
                done = true;
                Console.Error.WriteLine(e);
            }
        }
    }

    /// <summary>
    /// Waits in scaled time: with Time.timeScale at 0 it holds.
    /// </summary>
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
