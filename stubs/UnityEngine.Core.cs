// Stand-in for the Unity engine (object model, hierarchy, player loop, coroutines, Invoke) and its EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.UI;

namespace UnityEngine {
    public class Object {
        [NonSerialized] internal bool m_destroyed;
        [NonSerialized] string m_name;
        public virtual string name { get { return m_name; } set { m_name = value; } }
        public HideFlags hideFlags { get; set; }
        public static bool operator ==(Object a, Object b) {
            if (a is null) return b is null || b.m_destroyed;
            if (b is null) return a.m_destroyed;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !(o is null) && !o.m_destroyed; }
        /// <summary>
        /// Equals compares references only, so a destroyed object does not equal null here, while
        /// == above and Unity's own Equals both treat it as null.
        /// </summary>
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
        internal Object Copy() { return (Object)MemberwiseClone(); }

        public static void Destroy(Object obj, float t = 0f) { if (obj) EngineHost.s_destroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
        public static void DontDestroyOnLoad(Object target) { EngineHost.GameObjectOf(target).transform.root.gameObject.m_keep = true; }
        public static T FindObjectOfType<T>() where T : Object { T[] all = FindObjectsOfType<T>(); return all.Length > 0 ? all[0] : null; }
        public static T[] FindObjectsOfType<T>() where T : Object {
            List<T> r = new List<T>();
            foreach (GameObject g in EngineHost.Live()) {
                if ((object)g is T) r.Add((T)(object)g);
                foreach (Component c in g.m_components) if (c is T) r.Add((T)(object)c);
            }
            return r.ToArray();
        }
        public static T Instantiate<T>(T original) where T : Object { return (T)EngineHost.Clone(original, null, false); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)EngineHost.Clone(original, parent, true); }
    }

    public sealed class GameObject : Object {
        internal List<Component> m_components = new List<Component>();
        internal Transform m_transform;
        internal bool m_active = true, m_asset, m_keep;
        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws when the tag is not defined in
        /// the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components) : this(name, new Transform()) { foreach (Type t in components) AddComponent(t); }
        internal GameObject(string name, Transform t) { this.name = name; Attach(m_transform = t); EngineHost.s_objects.Add(this); }
        internal void Attach(Component c) { c.m_gameObject = this; m_components.Add(c); }
        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_active; } }
        public bool activeInHierarchy { get { return m_active && (m_transform.m_parent == null || m_transform.m_parent.gameObject.activeInHierarchy); } }
        internal bool IsLive { get { return !m_destroyed && activeInHierarchy && !m_transform.root.gameObject.m_asset; } }
        public void SetActive(bool value) { if (m_active == value) return; m_active = value; EngineHost.Refresh(this); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType) {
            if (typeof(Transform).IsAssignableFrom(componentType)) return componentType == typeof(RectTransform) ? EngineHost.MakeRect(this) : m_transform;
            if (typeof(EventSystems.UIBehaviour).IsAssignableFrom(componentType)) EngineHost.MakeRect(this);
            Component c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            EngineHost.Refresh(this, c);
            return c;
        }
        public T GetComponent<T>() { foreach (Component c in m_components) if (c is T) return (T)(object)c; return default(T); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { T[] all = GetComponentsInChildren<T>(includeInactive); return all.Length > 0 ? all[0] : default(T); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { List<T> r = new List<T>(); Collect(this, includeInactive, r); return r.ToArray(); }
        static void Collect<T>(GameObject g, bool all, List<T> r) {
            if (!all && !g.activeInHierarchy) return;
            foreach (Component c in g.m_components) if (c is T) r.Add((T)(object)c);
            foreach (Transform t in g.m_transform.m_children) Collect(t.gameObject, all, r);
        }
        public T GetComponentInParent<T>() {
            for (Transform t = m_transform; t != null; t = t.m_parent) {
                if (!t.gameObject.activeInHierarchy) continue;
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }
        /// <summary>
        /// Unity skips inactive objects and by default logs an error when no component has the
        /// method, but here every MonoBehaviour gets the message whether its object is active or
        /// not, and a missing receiver is silent.
        /// </summary>
        public void SendMessage(string methodName, object value = null) { foreach (Component c in m_components.ToArray()) EngineHost.Send(c, methodName, value); }
        public static GameObject Find(string name) {
            string[] p = name.Split('/');
            foreach (GameObject g in EngineHost.Live()) if (Match(g.m_transform, p, p.Length - 1)) return g;
            return null;
        }
        static bool Match(Transform t, string[] p, int i) {
            if (t.gameObject.name != p[i]) return false;
            if (i == 0) return true;
            if (i == 1 && p[0] == "") return t.m_parent == null;
            return t.m_parent != null && Match(t.m_parent, p, i - 1);
        }
    }

    public class Component : Object {
        [NonSerialized] internal GameObject m_gameObject;
        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject.m_transform; } }
        public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }
        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return m_gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return m_gameObject.GetComponentInParent<T>(); }
        public void SendMessage(string methodName, object value = null) { m_gameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component {
        bool m_enabled = true;
        [NonSerialized] internal bool m_on, m_awoken;
        public bool enabled { get { return m_enabled; } set { if (m_enabled == value) return; m_enabled = value; EngineHost.Refresh(m_gameObject, this); } }
        public bool isActiveAndEnabled { get { return m_on; } }
    }

    public class MonoBehaviour : Behaviour {
        [NonSerialized] internal bool m_started;
        /// <summary>
        /// Invoke goes through Send, which also accepts a method with one parameter and passes it
        /// null (the zero value for a value type), while Unity's Invoke only calls parameterless
        /// methods.
        /// </summary>
        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineHost.s_invokes.Add(new EngineHost.Call { owner = this, name = methodName, at = Time.time + time, rate = repeatRate }); }
        public void CancelInvoke() { EngineHost.s_invokes.RemoveAll(i => i.owner == this); }
        public bool IsInvoking() { return EngineHost.s_invokes.Exists(i => i.owner == this); }
        public Coroutine StartCoroutine(IEnumerator routine) {
            if (!m_gameObject.IsLive) { Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!"); return null; }
            Coroutine c = new Coroutine(this, routine);
            c.Step();
            if (!c.m_done) EngineHost.s_coroutines.Add(c);
            return c;
        }
        public void StopAllCoroutines() { foreach (Coroutine c in EngineHost.s_coroutines) if (c.m_owner == this) c.m_done = true; }
    }

    public sealed class Coroutine {
        static readonly object s_nextFrame = new object();
        internal MonoBehaviour m_owner;
        internal Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal object m_wait;
        internal int m_frame;
        internal float m_since;
        internal bool m_done;
        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { m_owner = owner; m_stack.Push(routine); }
        bool Ready() {
            if (Time.frameCount <= m_frame) return false;
            WaitForSeconds w = m_wait as WaitForSeconds;
            if (w != null) return Time.time - m_since >= w.m_seconds;
            AsyncOperation a = m_wait as AsyncOperation;
            if (a != null) return a.isDone;
            Coroutine c = m_wait as Coroutine;
            return c == null || c.m_done;
        }
        internal void Step() {
            while (!m_done) {
                if (m_wait != null) { if (!Ready()) return; m_wait = null; }
                IEnumerator top = m_stack.Peek();
                bool more;
                try { more = top.MoveNext(); } catch (Exception e) { m_done = true; EngineHost.Report(e); return; }
                if (!more) { m_stack.Pop(); m_done = m_stack.Count == 0; continue; }
                if (top.Current is IEnumerator) { m_stack.Push((IEnumerator)top.Current); continue; }
                m_wait = top.Current ?? s_nextFrame;
                m_frame = Time.frameCount;
                m_since = Time.time;
                return;
            }
        }
    }

    public class Transform : Component {
        internal Vector3 m_localPosition, m_localScale = Vector3.one;
        [NonSerialized] internal Transform m_parent;
        [NonSerialized] internal List<Transform> m_children = new List<Transform>();
        public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
        public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }
        public Vector3 lossyScale { get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); } }
        /// <summary>
        /// World position is the parent's position plus the parent's scale times the local
        /// position, with no rotation anywhere, while Unity also applies every parent's rotation.
        /// </summary>
        public Vector3 position {
            get { return m_parent == null ? m_localPosition : m_parent.position + Vector3.Scale(m_parent.lossyScale, m_localPosition); }
            set { m_localPosition = m_parent == null ? value : Div(value - m_parent.position, m_parent.lossyScale); }
        }
        static Vector3 Div(Vector3 a, Vector3 b) { return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z); }
        public Transform parent { get { return m_parent; } set { SetParent(value, true); } }
        public Transform root { get { return m_parent == null ? this : m_parent.root; } }
        public int childCount { get { return m_children.Count; } }
        public Transform GetChild(int index) { return m_children[index]; }
        public Transform Find(string n) {
            Transform t = this;
            foreach (string s in n.Split('/')) { t = t.m_children.Find(c => c.gameObject.name == s); if (t == null) return null; }
            return t;
        }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays) {
            Vector3 pos = position, scale = lossyScale;
            if (m_parent != null) m_parent.m_children.Remove(this);
            m_parent = p;
            if (p != null) p.m_children.Add(this);
            if (worldPositionStays) { position = pos; m_localScale = p == null ? scale : Div(scale, p.lossyScale); }
            EngineHost.Refresh(gameObject);
        }
        /// <summary>
        /// A root object keeps its place here, while Unity reorders it among the scene's root
        /// objects.
        /// </summary>
        public void SetSiblingIndex(int index) {
            if (m_parent == null) return;
            List<Transform> l = m_parent.m_children;
            l.Remove(this);
            l.Insert(Math.Max(0, Math.Min(index, l.Count)), this);
        }
    }

    /// <summary>
    /// Only sizeDelta exists, with no anchors, pivot or rect, so layout code that reads those has
    /// nothing to work with.
    /// </summary>
    public sealed class RectTransform : Transform {
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
    }

    public static class EngineHost {
        internal sealed class Call { internal MonoBehaviour owner; internal string name; internal float at, rate; }
        internal static List<GameObject> s_objects = new List<GameObject>();
        internal static List<Coroutine> s_coroutines = new List<Coroutine>();
        internal static List<Call> s_invokes = new List<Call>();
        internal static List<KeyValuePair<Object, float>> s_destroy = new List<KeyValuePair<Object, float>>();
        internal static List<KeyValuePair<string, AsyncOperation>> s_loads = new List<KeyValuePair<string, AsyncOperation>>();
        internal static Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
        internal static Dictionary<string, Object> s_prefabs = new Dictionary<string, Object>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        static bool s_mouse;
        static List<KeyCode> s_keys = new List<KeyCode>();

        public static bool QuitRequested;
        public static bool AdsAvailable = true;
        public static SystemLanguage SystemLanguage = SystemLanguage.English;
        public static readonly List<Exception> Errors = new List<Exception>();
        public static readonly List<KeyValuePair<string, double>> SocialReports = new List<KeyValuePair<string, double>>();

        /// <summary>
        /// Each frame sends only Start and Update to behaviours, with no FixedUpdate or LateUpdate
        /// pass, before running coroutines, invokes, animators, destroys and queued scene loads in
        /// that order.
        /// </summary>
        public static void RunFrame(float deltaTime) {
            Time.frameCount++;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.s_mouse = s_mouse;
            Input.s_keys = s_keys;
            s_mouse = false;
            s_keys = new List<KeyCode>();
            foreach (MonoBehaviour b in Behaviours()) if (b.m_on && !b.m_started) { b.m_started = true; Send(b, "Start", null); }
            foreach (MonoBehaviour b in Behaviours()) if (b.m_on && b.m_started) Send(b, "Update", null);
            foreach (Coroutine c in s_coroutines.ToArray()) {
                if (!c.m_owner || !c.m_owner.m_gameObject.IsLive) c.m_done = true;
                c.Step();
            }
            s_coroutines.RemoveAll(c => c.m_done);
            foreach (Call i in s_invokes.ToArray()) {
                if (!i.owner) { s_invokes.Remove(i); continue; }
                if (Time.time < i.at || !s_invokes.Contains(i)) continue;
                if (i.rate > 0) i.at += i.rate; else s_invokes.Remove(i);
                Send(i.owner, i.name, null);
            }
            foreach (GameObject g in Live()) foreach (Component c in g.m_components.ToArray()) {
                Animator a = c as Animator;
                if (a != null && a.m_on) a.Advance(Time.deltaTime);
                ParticleSystem p = c as ParticleSystem;
                if (p != null) p.Advance(Time.deltaTime);
            }
            List<KeyValuePair<Object, float>> due = s_destroy.FindAll(d => d.Value <= Time.time);
            s_destroy.RemoveAll(d => d.Value <= Time.time);
            foreach (KeyValuePair<Object, float> d in due) DestroyNow(d.Key);
            KeyValuePair<string, AsyncOperation>[] loads = s_loads.ToArray();
            s_loads.Clear();
            foreach (KeyValuePair<string, AsyncOperation> l in loads) { LoadScene(l.Key); l.Value.isDone = true; }
        }

        public static void RegisterScene(string name, Action build) { s_scenes[name] = build; }
        public static void LoadScene(string name) {
            Action build;
            if (!s_scenes.TryGetValue(name, out build)) throw new ArgumentException("Scene '" + name + "' is not registered");
            foreach (GameObject g in s_objects.ToArray()) if (!g.m_destroyed && g.m_transform.m_parent == null && !g.m_asset && !g.m_keep) DestroyNow(g);
            build();
        }
        internal static AsyncOperation QueueScene(string name) {
            if (!s_scenes.ContainsKey(name)) { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"); return null; }
            AsyncOperation op = new AsyncOperation();
            s_loads.Add(new KeyValuePair<string, AsyncOperation>(name, op));
            return op;
        }
        public static GameObject CreatePrefab(string name) { GameObject g = new GameObject(name); g.m_asset = true; return g; }
        public static void RegisterPrefab(string resourcesPath, Object prefab) { s_prefabs[resourcesPath] = prefab; }
        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
        public static void PressMouse() { s_mouse = true; }
        public static void PressKey(KeyCode key) { s_keys.Add(key); }
        public static bool Click(Button button) {
            if (!button || !button.interactable || !button.isActiveAndEnabled) return false;
            try { button.onClick.Invoke(); } catch (Exception e) { Report(e); }
            return true;
        }
        public static void ApplicationPause(bool paused) { foreach (GameObject g in Live()) foreach (Component c in g.m_components.ToArray()) Send(c, "OnApplicationPause", paused); }

        public static void Reset() {
            foreach (GameObject g in s_objects) { g.m_destroyed = true; foreach (Component c in g.m_components) c.m_destroyed = true; }
            s_objects.Clear(); s_coroutines.Clear(); s_invokes.Clear(); s_destroy.Clear(); s_loads.Clear(); s_scenes.Clear(); s_prefabs.Clear();
            Time.time = Time.deltaTime = 0f;
            Time.timeScale = 1f;
            Time.frameCount = 0;
            s_mouse = Input.s_mouse = false;
            s_keys.Clear(); Input.s_keys.Clear();
            SetScreen(720, 1280);
            QuitRequested = false;
            AdsAvailable = true;
            SystemLanguage = SystemLanguage.English;
            PlayerPrefs.s_folder = null;
            SocialReports.Clear();
            Errors.Clear();
            Purchasing.UnityPurchasing.StandInPays = false;
        }

        internal static void Report(Exception e) { Errors.Add(e); Debug.LogException(e); }
        internal static List<GameObject> Live() { return s_objects.FindAll(g => g.IsLive); }
        static List<MonoBehaviour> Behaviours() {
            List<MonoBehaviour> r = new List<MonoBehaviour>();
            foreach (GameObject g in s_objects) if (g.IsLive) foreach (Component c in g.m_components) if (c is MonoBehaviour) r.Add((MonoBehaviour)c);
            return r;
        }
        internal static GameObject GameObjectOf(Object o) { return o is Component ? ((Component)o).gameObject : (GameObject)o; }

        static MethodInfo Method(Type type, string name) {
            Dictionary<string, MethodInfo> d;
            if (!s_methods.TryGetValue(type, out d)) s_methods[type] = d = new Dictionary<string, MethodInfo>();
            MethodInfo m;
            if (d.TryGetValue(name, out m)) return m;
            for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo x in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m == null && x.Name == name && x.GetParameters().Length <= 1) m = x;
            return d[name] = m;
        }
        internal static void Send(Component c, string name, object arg) {
            if (!(c is MonoBehaviour)) return;
            MethodInfo m = Method(c.GetType(), name);
            if (m == null) return;
            try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); } catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        internal static void Refresh(GameObject g) {
            foreach (Component c in g.m_components.ToArray()) Refresh(g, c);
            foreach (Transform t in g.m_transform.m_children.ToArray()) Refresh(t.gameObject);
        }
        internal static void Refresh(GameObject g, Component c) {
            Behaviour b = c as Behaviour;
            if (b == null || b.m_destroyed) return;
            if (g.IsLive && !b.m_awoken) { b.m_awoken = true; Send(b, "Awake", null); }
            bool on = g.IsLive && b.enabled && !b.m_destroyed;
            if (on == b.m_on) return;
            b.m_on = on;
            Send(b, on ? "OnEnable" : "OnDisable", null);
            if (!g.IsLive && b is MonoBehaviour) ((MonoBehaviour)b).StopAllCoroutines();
        }

        internal static RectTransform MakeRect(GameObject g) {
            Transform o = g.m_transform;
            if (o is RectTransform) return (RectTransform)o;
            RectTransform r = new RectTransform { m_localPosition = o.m_localPosition, m_localScale = o.m_localScale, m_parent = o.m_parent, m_children = o.m_children };
            if (o.m_parent != null) o.m_parent.m_children[o.m_parent.m_children.IndexOf(o)] = r;
            foreach (Transform c in r.m_children) c.m_parent = r;
            r.m_gameObject = g;
            g.m_components[0] = g.m_transform = r;
            o.m_destroyed = true;
            return r;
        }

        internal static void DestroyNow(Object o) {
            if (!o) return;
            GameObject g = o as GameObject;
            Component c = o as Component;
            if (g != null) {
                Transform t = g.m_transform;
                Kill(g);
                if (t.m_parent != null) t.m_parent.m_children.Remove(t);
            } else if (c != null) {
                if (c is Transform) return;
                End(c);
                c.m_gameObject.m_components.Remove(c);
                c.m_destroyed = true;
            } else o.m_destroyed = true;
        }
        static void End(Component c) {
            Behaviour b = c as Behaviour;
            if (b == null) return;
            if (b.m_on) { b.m_on = false; Send(b, "OnDisable", null); }
            if (b.m_awoken) Send(b, "OnDestroy", null);
        }
        static void Kill(GameObject g) {
            foreach (Component c in g.m_components.ToArray()) End(c);
            foreach (Transform t in g.m_transform.m_children.ToArray()) Kill(t.gameObject);
            g.m_destroyed = true;
            foreach (Component c in g.m_components) c.m_destroyed = true;
            s_objects.Remove(g);
        }

        internal static Object Clone(Object original, Transform parent, bool hasParent) {
            Component oc = original as Component;
            GameObject og = oc != null ? oc.gameObject : original as GameObject;
            if (og == null) { Object copy = original.Copy(); copy.name = original.name + "(Clone)"; return copy; }
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = Build(og, map);
            foreach (KeyValuePair<object, object> p in map) if (p.Key is Component) CopyFields(p.Key, p.Value, map);
            root.name = og.name + "(Clone)";
            if (!hasParent) root.m_transform.m_localPosition = og.m_transform.position;
            else if (parent != null) { root.m_transform.m_parent = parent; parent.m_children.Add(root.m_transform); }
            Refresh(root);
            return oc != null ? (Object)map[oc] : root;
        }
        static GameObject Build(GameObject o, Dictionary<object, object> map) {
            GameObject g = new GameObject(o.name, (Transform)Activator.CreateInstance(o.m_transform.GetType(), true)) { tag = o.tag, m_active = o.m_active, hideFlags = o.hideFlags };
            map[o] = g;
            map[o.m_transform] = g.m_transform;
            foreach (Component c in o.m_components) {
                if (c is Transform) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                g.Attach(n);
                map[c] = n;
            }
            foreach (Transform t in o.m_transform.m_children) {
                Transform n = Build(t.gameObject, map).m_transform;
                n.m_parent = g.m_transform;
                g.m_transform.m_children.Add(n);
            }
            return g;
        }
        /// <summary>
        /// Every instance field is copied, private ones included, unless it is marked
        /// NonSerialized, while Unity's Instantiate copies only public and SerializeField fields
        /// and leaves other private fields at their initializer values.
        /// </summary>
        static void CopyFields(object s, object d, Dictionary<object, object> map) {
            for (Type t = s.GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false)) f.SetValue(d, Dup(f.GetValue(s), f.GetValue(d), map));
        }
        static object Dup(object v, object own, Dictionary<object, object> map) {
            if (v == null || v is string || v.GetType().IsValueType) return v;
            object r;
            if (v is Object) return map.TryGetValue(v, out r) ? r : v;
            Delegate del = v as Delegate;
            if (del != null) {
                Delegate n = null;
                foreach (Delegate x in del.GetInvocationList())
                    n = Delegate.Combine(n, x.Target != null && map.TryGetValue(x.Target, out r) ? Delegate.CreateDelegate(x.GetType(), r, x.Method) : x);
                return n;
            }
            Array a = v as Array;
            if (a != null && a.Rank == 1) {
                Array c = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++) c.SetValue(Dup(a.GetValue(i), null, map), i);
                return c;
            }
            Type t = v.GetType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
                IList l = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) l.Add(Dup(e, null, map));
                return l;
            }
            if (v is Events.UnityEvent || (t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System"))) {
                object c = RuntimeHelpers.GetUninitializedObject(t);
                CopyFields(v, c, map);
                return c;
            }
            // Other reference types, such as a Dictionary, keep the clone's own initializer value,
            // or share the original's object when that value is null, while Unity's clone never
            // shares such an object.
            return own ?? v;
        }
    }
}
