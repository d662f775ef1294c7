// Stand-in for the Unity engine: the object model (Object, Component, Behaviour, MonoBehaviour,
// GameObject). Only what the game's scripts call, plus what the host needs to build a scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>True while the object lives, as <c>if (target)</c> reads it.</summary>
        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        /// <summary>A clone named "NAME(Clone)" in the scene, at the original's pose.</summary>
        public static Object Instantiate(Object original)
        {
            // Here anything but a GameObject throws. Unity, by contrast, also accepts a Component,
            // clones its whole GameObject and returns the copied Component.
            if (!(original is GameObject source))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            // The copy gets only the name with "(Clone)", the layer, position and rotation: no
            // components, children, scale or active state. Unity's Instantiate copies the object
            // with all its components and children.
            GameObject clone = new GameObject(source.name + "(Clone)");
            clone.layer = source.layer;
            clone.transform.position = source.transform.position;
            clone.transform.rotation = source.transform.rotation;
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>The components of that type on this object and its active children.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<Component> found = new List<Component>();
            Collect(transform, typeof(T), found);
            return found.Cast<T>().ToArray();
        }

        static void Collect(Transform t, Type type, List<Component> found)
        {
            if (!t.gameObject.activeInHierarchy)
            {
                return;
            }
            found.AddRange(t.gameObject.components.Where(type.IsInstanceOfType));
            foreach (Transform child in t.children)
            {
                Collect(child, type, found);
            }
        }

        /// <summary>The engine's own per-frame work of this component (animation, audio).</summary>
        internal virtual void Tick(float deltaTime)
        {
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value)
                {
                    return;
                }
                isEnabled = value;
                if (this is MonoBehaviour script && script.awoken && gameObject.activeInHierarchy)
                {
                    PlayerLoop.Send(script, value ? "OnEnable" : "OnDisable");
                }
            }
        }

        internal bool isActiveAndEnabled => !destroyed && isEnabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.Start(this, routine);

        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)PlayerLoop.Send(this, methodName));

        public void Invoke(string methodName, float time) => PlayerLoop.Invoke(this, methodName, time);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name) : this(name, true)
        {
        }

        /// <summary>inScene false makes a prefab: it stays out of the scene until instantiated.</summary>
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene)
            {
                PlayerLoop.objects.Add(this);
            }
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public int layer { get; set; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable runs here. Unity calls Awake on a MonoBehaviour added to an
            // active object before AddComponent returns.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            MonoBehaviour[] scripts = transform.GetComponentsInChildren<MonoBehaviour>();
            if (value)
            {
                active = true;
                scripts = transform.GetComponentsInChildren<MonoBehaviour>().Except(scripts).ToArray();
            }
            else
            {
                active = false;
                scripts = scripts.Where(s => !s.gameObject.activeInHierarchy).ToArray();
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.awoken && s.enabled))
            {
                PlayerLoop.Send(script, value ? "OnEnable" : "OnDisable");
            }
        }

        /// <summary>Calls the method of that name on every script of this object.</summary>
        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
            {
                PlayerLoop.Send(script, methodName);
            }
        }

        /// <summary>The first active object of the scene with that name.</summary>
        public static GameObject Find(string name) => PlayerLoop.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }
}
