/*
 * Stand-in for the game engine (not the engine itself): the host's frame loop (physics, Start and
 * Update, Invoke, coroutines, animators), time, screen, touches and quitting.
 */
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Invocation> invokes = new List<Invocation>();

        // Runs one frame of Time.deltaTime.
        public static void Step()
        {
            Time.frameCount++;
            Time.time += Time.deltaTime;
            List<GameObject> active = objects.FindAll(o => o.activeInHierarchy);
            Physics2D.Step(active);
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject o in active)
            {
                foreach (Component c in o.components)
                {
                    if (c is MonoBehaviour) scripts.Add((MonoBehaviour)c);
                }
            }
            foreach (MonoBehaviour m in scripts)
            {
                if (m.enabled && !m.started && m.gameObject.activeInHierarchy)
                {
                    m.started = true;
                    m.SendMessage("Start");
                }
            }
            foreach (MonoBehaviour m in scripts)
            {
                if (m.enabled && m.started && m.gameObject.activeInHierarchy) m.SendMessage("Update");
            }
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.at <= Time.time && i.frame < Time.frameCount)
                {
                    invokes.Remove(i);
                    i.owner.SendMessage(i.method);
                }
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(c);
                }
                else if (c.resumeAt <= Time.time && c.frame < Time.frameCount)
                {
                    Resume(c);
                }
            }
            foreach (GameObject o in objects.FindAll(o => o.activeInHierarchy))
            {
                Animator a = o.GetComponent<Animator>();
                if (a != null && a.enabled) a.Advance();
            }
        }

        // Runs the frames of the given seconds.
        public static void Run(float seconds)
        {
            for (int i = Mathf.RoundToInt(seconds / Time.deltaTime); i > 0; i--)
            {
                Step();
            }
        }

        internal static void Resume(Coroutine c)
        {
            coroutines.Remove(c);
            if (!c.routine.MoveNext()) return;
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
            c.frame = Time.frameCount;
            coroutines.Add(c);
        }
    }

    public static class Time
    {
        /// <summary>
        /// A fixed frame time, unlike Unity, where deltaTime follows each real frame's duration.
        /// </summary>
        public static float deltaTime = 1f / 60f;
        public static float time;
        public static int frameCount;
    }

    public static class Application
    {
        public static bool isQuitting;

        public static void Quit()
        {
            // Only sets the flag the host's loop checks, unlike Unity, whose Quit closes the
            // player.
            isQuitting = true;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width = 1080, height = 1920, sleepTimeout;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }
}
