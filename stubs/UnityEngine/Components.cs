/*
 * Stand-in for the game engine (not the engine itself): animators, audio, sprites, the canvas and
 * 2D physics with trigger messages.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute, loop, playOnAwake = true;
        public float pitch = 1;
        bool started;
        float clipEnd, oneShotEnd;
        AudioClip oneShot;

        public bool isPlaying { get { return clip != null && started && (loop || Time.time < clipEnd); } }

        public void Play()
        {
            started = enabled;
            // Timing ignores pitch, unlike Unity, where pitch changes the playback speed and so
            // how long a clip lasts.
            clipEnd = Time.time + (clip == null ? 0 : clip.length);
        }

        public void Stop()
        {
            started = false;
        }

        // Plays its clip when it turns on with playOnAwake set; stops when it turns off.
        internal override void Turned(bool on)
        {
            if (!on) Stop();
            else if (playOnAwake) Play();
        }

        public void PlayOneShot(AudioClip c)
        {
            if (!enabled) return;
            // A new one-shot replaces the one still sounding, unlike Unity, where PlayOneShot
            // clips overlap.
            oneShot = c;
            oneShotEnd = Time.time + c.length;
        }

        // What can be heard now: nothing when disabled or muted.
        public string playing
        {
            get
            {
                if (!enabled || mute) return "-";
                List<string> names = new List<string>();
                if (isPlaying) names.Add(clip.name);
                if (oneShot != null && Time.time < oneShotEnd) names.Add(oneShot.name);
                return names.Count == 0 ? "-" : string.Join("+", names);
            }
        }
    }

    // Keeps its parameters; the scene gives it a cycle time, the float that scales its pace and
    // the animation events that each whole cycle calls on its object.
    public class Animator : Behaviour
    {
        public float cycle = 1;
        public string speedParameter;
        public string[] events = new string[0];
        float phase;
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetFloat(string key, float value) { floats[key] = value; }
        public float GetFloat(string key) { float v; return floats.TryGetValue(key, out v) ? v : 0; }
        public void SetBool(string key, bool value) { bools[key] = value; }
        public bool GetBool(string key) { bool v; return bools.TryGetValue(key, out v) && v; }

        internal void Advance()
        {
            phase += Time.deltaTime * (speedParameter == null ? 1 : GetFloat(speedParameter));
            while (Math.Abs(phase) >= cycle)
            {
                phase -= Math.Sign(phase) * cycle;
                foreach (string e in events)
                {
                    gameObject.SendMessage(e);
                }
            }
        }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public float mass = 1, gravityScale = 1;
        public Vector2 velocity;
        internal Vector2 force;
        internal int lastStep;

        public void AddForce(Vector2 f)
        {
            force = force + f;
        }
    }

    // A box of the given size about its object's position.
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        internal readonly HashSet<Collider2D> touching = new HashSet<Collider2D>();

        internal bool Overlaps(Collider2D o)
        {
            Vector3 a = transform.position, b = o.transform.position;
            return Math.Abs(a.x - b.x) * 2 < size.x + o.size.x && Math.Abs(a.y - b.y) * 2 < size.y + o.size.y;
        }
    }

    static class Physics2D
    {
        static readonly Vector2 gravity = new Vector2(0, -9.81f);

        internal static void Step(List<GameObject> active)
        {
            List<Collider2D> colliders = new List<Collider2D>();
            foreach (GameObject o in active)
            {
                Rigidbody2D body = o.GetComponent<Rigidbody2D>();
                if (body != null)
                {
                    // A body that comes back into the simulation after its object was inactive starts at rest.
                    if (body.lastStep < Time.frameCount - 1) body.velocity = new Vector2(0, 0);
                    body.lastStep = Time.frameCount;
                    // A kinematic body is not moved at all, unlike Unity, where it still moves by
                    // its velocity but ignores gravity and forces.
                    if (!body.isKinematic)
                    {
                        body.velocity = body.velocity + (gravity * body.gravityScale + body.force * (1 / body.mass)) * Time.deltaTime;
                        o.transform.position = (Vector2)o.transform.position + body.velocity * Time.deltaTime;
                    }
                    body.force = new Vector2(0, 0);
                }
                Collider2D c = o.GetComponent<Collider2D>();
                if (c != null && c.enabled) colliders.Add(c);
            }
            foreach (Collider2D a in colliders)
            {
                foreach (Collider2D b in colliders)
                {
                    if (a == b || a.GetComponent<Rigidbody2D>() == null) continue;
                    bool now = a.Overlaps(b);
                    if (now && !a.touching.Contains(b))
                    {
                        a.touching.Add(b);
                        // Only OnTriggerEnter2D is sent, without checking isTrigger, unlike Unity.
                        // Unity also sends OnTriggerStay2D and OnTriggerExit2D, and sends trigger
                        // messages only when one of the colliders is a trigger.
                        a.gameObject.SendMessage("OnTriggerEnter2D", b);
                        b.gameObject.SendMessage("OnTriggerEnter2D", a);
                    }
                    else if (!now)
                    {
                        a.touching.Remove(b);
                    }
                }
            }
        }
    }
}
