// Stand-in for the Unity engine (camera, 2D rendering and physics, Animator, ParticleSystem, AudioSource).
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public sealed class Camera : Behaviour {
        public float orthographicSize { get; set; } = 5f;
        public bool orthographic { get; set; } = true;
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public static Camera main {
            get {
                Camera first = null;
                foreach (GameObject g in EngineHost.Live()) {
                    Camera c = g.GetComponent<Camera>();
                    if (c == null || !c.enabled) continue;
                    // If no enabled camera is tagged MainCamera, this stub falls back to the first
                    // enabled camera, while Unity returns null.
                    if (g.tag == "MainCamera") return c;
                    if (first == null) first = c;
                }
                return first;
            }
        }
    }

    public class Renderer : Component {
        public string sortingLayerName { get; set; } = "Default";
    }

    public sealed class SpriteRenderer : Renderer {
        public Sprite sprite { get; set; }
    }

    public enum RigidbodyType2D { Dynamic, Kinematic }

    public sealed class Rigidbody2D : Component {
        public RigidbodyType2D bodyType { get; set; }
        public bool isKinematic { get { return bodyType == RigidbodyType2D.Kinematic; } set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; } }
    }

    public class Collider2D : Behaviour {
        /// <summary>
        /// This stub treats each object's transform position and absolute lossy scale as an
        /// axis-aligned box and ignores the collider's own shape. Unity instead answers from the
        /// physics engine's contacts.
        /// </summary>
        public bool IsTouching(Collider2D collider) {
            if (!isActiveAndEnabled || !collider.isActiveAndEnabled) return false;
            Vector3 s1 = transform.lossyScale, s2 = collider.transform.lossyScale;
            Vector3 c1 = transform.position, c2 = collider.transform.position;
            return Math.Abs(c1.x - c2.x) <= (Math.Abs(s1.x) + Math.Abs(s2.x)) / 2f
                && Math.Abs(c1.y - c2.y) <= (Math.Abs(s1.y) + Math.Abs(s2.y)) / 2f;
        }
    }

    public sealed class BoxCollider2D : Collider2D { }

    public class Collision2D {
        public Collision2D(GameObject other) { collider = other.GetComponent<Collider2D>(); }
        public Collider2D collider { get; private set; }
    }

    public abstract class StateMachineBehaviour : Object {
        public abstract void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex);
    }

    public struct AnimatorStateInfo {
        readonly string m_name;
        internal AnimatorStateInfo(string name) { m_name = name; }
        public bool IsName(string name) { return m_name != null && (m_name == name || m_name.Substring(m_name.IndexOf('.') + 1) == name); }
    }

    public class Animator : Behaviour {
        sealed class State { internal string name, next; internal float length; }
        sealed class Exit { internal StateMachineBehaviour behaviour; internal string state; }
        List<State> m_states = new List<State>();
        List<Exit> m_exits = new List<Exit>();
        State m_current;
        float m_time;
        Dictionary<string, bool> m_bools = new Dictionary<string, bool>();
        static string Full(string n) { return n.Contains(".") ? n : "Base Layer." + n; }
        State Find(string n) { n = Full(n); return m_states.Find(s => s.name == n); }
        public void AddState(string name, float length, string next) {
            m_states.Add(new State { name = Full(name), length = length, next = next });
            if (m_current == null) m_current = m_states[0];
        }
        public void AddBehaviour(StateMachineBehaviour behaviour, string state = null) { m_exits.Add(new Exit { behaviour = behaviour, state = state == null ? null : Full(state) }); }
        public void Play(string stateName) {
            State s = Find(stateName);
            if (s == null) Debug.LogWarning("Animator.Play: state could not be found: " + stateName);
            else Enter(s);
        }
        void Enter(State s) {
            State old = m_current;
            m_current = s;
            m_time = 0f;
            if (old == null) return;
            foreach (Exit e in m_exits.ToArray())
                if (e.state == null || e.state == old.name)
                    try { e.behaviour.OnStateExit(this, Info(old), 0); } catch (Exception x) { EngineHost.Report(x); }
        }
        internal void Advance(float dt) {
            if (m_current == null) return;
            m_time += dt;
            if (m_current.next == null || m_time < m_current.length) return;
            float over = m_time - m_current.length;
            Enter(Find(m_current.next));
            m_time = over;
        }
        AnimatorStateInfo Info(State s) { return new AnimatorStateInfo(s == null ? null : s.name); }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return Info(m_current); }
        public void SetBool(string name, bool value) { m_bools[name] = value; }
    }

    public sealed class ParticleSystem : Component {
        public float duration { get; set; } = 5f;
        public float time { get; set; }
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        public void Play() { if (!isPaused && time >= duration) time = 0f; isPlaying = true; isPaused = false; }
        public void Stop() { isPlaying = isPaused = false; time = 0f; }
        public void Pause() { isPlaying = false; isPaused = true; }
        internal void Advance(float dt) {
            if (!isPlaying) return;
            time = Math.Min(duration, time + dt);
            if (time >= duration) isPlaying = false;
        }
    }

    public sealed class AudioSource : Behaviour {
        bool m_paused;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; m_paused = false; }
        public void Pause() { m_paused = isPlaying; isPlaying = false; }
        public void UnPause() { isPlaying = isPlaying || m_paused; m_paused = false; }
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { isPlaying = isPlaying || clip != null; }
    }
}
