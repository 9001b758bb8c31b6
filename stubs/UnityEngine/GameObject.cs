/*
 * Stand-in for the game engine (not the engine itself): objects, their components and hierarchy,
 * and the messages (Awake, OnEnable, Start, Update, ...) that the engine sends to scripts by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class HideInInspector : Attribute
    {
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool isActive = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return isActive; } }

        public bool activeInHierarchy
        {
            get { return isActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public bool active { get { return activeInHierarchy; } }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            // Turning off sends nothing, unlike Unity, which calls OnDisable on the scripts that
            // become inactive.
            isActive = value;
            if (!was && activeInHierarchy)
            {
                Activate();
            }
        }

        // Awake once, when first active in the hierarchy; OnEnable each time; children after their parent.
        void Activate()
        {
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour m = c as MonoBehaviour;
                if (m != null && !m.awoken)
                {
                    m.awoken = true;
                    m.SendMessage("Awake");
                }
                Behaviour b = c as Behaviour;
                if (b != null && b.enabled) b.Turned(true);
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) child.gameObject.Activate();
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            MonoBehaviour m = c as MonoBehaviour;
            if (m != null && activeInHierarchy)
            {
                m.awoken = true;
                m.SendMessage("Awake");
                m.SendMessage("OnEnable");
            }
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
            {
                if (c is T) return c as T;
            }
            return null;
        }

        // Calls the method on every script of this object that has it.
        public void SendMessage(string method, params object[] args)
        {
            // A script without the method is skipped with no error, unlike Unity, whose
            // SendMessage by default logs an error when nothing receives it.
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour m = c as MonoBehaviour;
                if (m != null) m.SendMessage(method, args);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public new string name { get { return gameObject.name; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain position not tied to the parent's, unlike Unity, where moving a parent moves its
        /// children.
        /// </summary>
        public Vector3 position;
        public Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform p)
        {
            // The transform is not removed from an earlier parent's children, and a null parent
            // throws. Unity instead moves the transform and takes null as the scene root.
            parent = p;
            p.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                bool was = isEnabled;
                isEnabled = value;
                if (was != value && gameObject.activeInHierarchy) Turned(value);
            }
        }

        // What the engine does when the component turns on or off while its object is active.
        internal virtual void Turned(bool on)
        {
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override void Turned(bool on)
        {
            if (on && awoken) SendMessage("OnEnable");
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            Engine.Resume(c);
            return c;
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Invocation { owner = this, method = methodName, at = Time.time + time, frame = Time.frameCount });
        }

        internal void SendMessage(string method, params object[] args)
        {
            MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null) return;
            try
            {
                info.Invoke(this, info.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int frame;
    }

    class Invocation
    {
        internal MonoBehaviour owner;
        internal string method;
        internal float at;
        internal int frame;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
