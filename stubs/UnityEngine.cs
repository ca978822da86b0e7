// Stand-in for UnityEngine's object model: Object (Unity's null for destroyed objects, Instantiate,
// Destroy, FindObjectOfType), GameObject (components, active state, Find by name/tag), Component,
// Behaviour, MonoBehaviour (coroutines, Invoke) and Transform/RectTransform (the hierarchy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        readonly int instanceId = ++lastId;
        internal bool destroyed;
        internal string objName = "";

        public virtual string name { get => objName; set => objName = value ?? ""; }
        public int GetInstanceID() => instanceId;
        public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";
        public override int GetHashCode() => instanceId;
        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;

        internal static bool IsNull(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object exists) => !IsNull(exists);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Clone(original, parent, false, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => (T)Cloner.Clone(original, null, false, position, rotation);

        /// <summary>Destroyed at the end of the current (or next) EngineLoop.Frame(), as Unity does at the end of the frame.</summary>
        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            EngineLoop.destroyQueue.Add((obj, Time.time + t));
        }
        /// <summary>
        /// Marks the topmost ancestor, so passing a child keeps its whole tree across LoadScene,
        /// while Unity accepts only root objects (or their components) and warns on others.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            var t = go.transform;
            while (t.parentT is not null) t = t.parentT;
            t.go.dontDestroyOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        /// <summary>Components (or GameObjects) of the type on active objects, or on all when includeInactive.</summary>
        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object => EngineLoop.FindAll(typeof(T), includeInactive).Cast<T>().ToArray();
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tr;
        internal bool activeSelfField = true;
        internal bool dontDestroyOnLoad;
        string tagField = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(typeof(Transform), name) { }
        public GameObject(string name, params Type[] components) : this(components != null && components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform), name)
        {
            foreach (var t in components ?? Type.EmptyTypes) if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
        }
        internal GameObject(Type transformType, string name)
        {
            this.name = name;
            tr = (Transform)Activator.CreateInstance(transformType, true);
            tr.go = this;
            components.Add(tr);
            EngineLoop.objects.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => tr;
        public string tag { get => tagField; set => tagField = string.IsNullOrEmpty(value) ? "Untagged" : value; }
        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy => activeSelfField && (tr.parentT is null || tr.parentT.go.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelfField == value) return;
            activeSelfField = value;
            EngineLoop.RefreshTree(tr);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType)
        {
            if (destroyed) throw new InvalidOperationException("AddComponent on a destroyed GameObject " + name);
            foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(rc.type) is null) AddComponent(rc.type);
            if (componentType == typeof(Transform)) return tr;
            if (componentType == typeof(RectTransform)) return MakeRectTransform();
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.go = this;
            components.Add(c);
            EngineLoop.ComponentAdded(c);
            return c;
        }

        RectTransform MakeRectTransform()
        {
            if (tr is RectTransform rt) return rt;
            rt = new RectTransform { go = this, parentT = tr.parentT, localPos = tr.localPos, localScl = tr.localScl, localRot = tr.localRot };
            rt.children.AddRange(tr.children);
            foreach (var ch in rt.children) ch.parentT = rt;
            if (tr.parentT is not null) tr.parentT.children[tr.parentT.children.IndexOf(tr)] = rt;
            components[components.IndexOf(tr)] = rt;
            tr.children.Clear();
            tr.destroyed = true;
            tr = rt;
            return rt;
        }

        internal IEnumerable<Component> Live => components.Where(c => !c.destroyed);
        public T GetComponent<T>() => Live.OfType<T>().FirstOrDefault();
        internal Component GetComponent(Type type) => Live.FirstOrDefault(type.IsInstanceOfType);
        public T[] GetComponents<T>() => Live.OfType<T>().ToArray();

        internal IEnumerable<GameObject> SelfAndDescendants(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (var ch in tr.children.ToArray())
                foreach (var d in ch.go.SelfAndDescendants(includeInactive)) yield return d;
        }
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => SelfAndDescendants(includeInactive).SelectMany(g => g.Live.OfType<T>()).FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => SelfAndDescendants(includeInactive).SelectMany(g => g.Live.OfType<T>()).ToArray();

        public void SendMessage(string methodName) => SendMessage(methodName, SendMessageOptions.RequireReceiver);
        /// <summary>Calls the method of that name on every MonoBehaviour of this object (for the player's click: OnMouseDown).</summary>
        public void SendMessage(string methodName, SendMessageOptions options)
        {
            bool found = false;
            foreach (var mb in Live.OfType<MonoBehaviour>().ToArray())
                if (EngineLoop.Send(mb, methodName)) found = true;
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>First active object of that name; a path "a/b" matches a child b of an object a ("/a/b": a is a root).</summary>
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            bool rooted = name.StartsWith("/");
            var parts = name.Trim('/').Split('/');
            foreach (var go in EngineLoop.objects)
            {
                if (go.destroyed || go.name != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
                var t = go.tr;
                int i = parts.Length - 1;
                for (; i > 0; i--) { t = t.parentT; if (t is null || t.go.name != parts[i - 1]) break; }
                if (i == 0 && (!rooted || t.parentT is null)) return go;
            }
            return null;
        }
        /// <summary>
        /// A tag that no object carries gives an empty array, unlike Unity, which throws a
        /// UnityException for a tag not defined in its tag list.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
            => EngineLoop.objects.Where(g => !g.destroyed && g.tagField == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.tr;
        public override string name { get => go?.name ?? objName; set { if (go != null) go.name = value; else objName = value; } }
        public string tag { get => go.tag; set => go.tag = value; }

        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        [SerializeField] internal bool m_Enabled = true;
        public bool enabled
        {
            get => m_Enabled;
            set { if (m_Enabled == value) return; m_Enabled = value; if (this is MonoBehaviour mb) EngineLoop.Refresh(mb); }
        }
        public bool isActiveAndEnabled => m_Enabled && go != null && !go.destroyed && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public static void print(object message) => Debug.Log(message);

        /// <summary>Runs the routine up to its first yield now, then steps it each frame (EngineLoop.Frame).</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (go == null || !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            EngineLoop.coroutines.Add(co);
            co.Step();
            return co;
        }
        public Coroutine StartCoroutine(string methodName)
        {
            var m = EngineLoop.FindMethod(GetType(), methodName, 0);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var co in EngineLoop.coroutines.ToArray()) if (co.owner == this && co.root == routine) co.Stop();
        }

        /// <summary>Calls the method after <paramref name="time"/> seconds of Time.time (at the earliest in the next frame).</summary>
        public void Invoke(string methodName, float time)
            => EngineLoop.invokes.Add(new EngineLoop.InvokeEntry { owner = this, method = methodName, due = Time.time + time });
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        [SerializeField] internal Vector3 localPos;
        [SerializeField] internal Vector3 localScl = Vector3.one;
        [SerializeField] internal Quaternion localRot = Quaternion.identity;

        public Transform parent { get => parentT; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
            return children[index];
        }
        /// <summary>Walks the children by index, as Unity does (a child moved away during the walk shifts the others).</summary>
        public IEnumerator GetEnumerator() { for (int i = 0; i < children.Count; i++) yield return children[i]; }

        public void SetParent(Transform p) => SetParent(p, true);
        /// <summary>worldPositionStays keeps the world position and scale (local ones recomputed under the new parent).</summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            for (var t = p; t is not null; t = t.parentT)
                if (ReferenceEquals(t, this)) { Debug.LogError("Cannot set the parent of " + name + " to itself or a child"); return; }
            Vector3 worldPos = position, worldScale = lossyScale;
            parentT?.children.Remove(this);
            parentT = IsNull(p) ? null : p;
            parentT?.children.Add(this);
            // Only world position and scale are kept. localRot is left as it was, so the world
            // rotation becomes the new parent's plus localRot, whereas Unity keeps the world
            // rotation too.
            if (worldPositionStays)
            {
                position = worldPos;
                var ps = parentT is null ? Vector3.one : parentT.lossyScale;
                localScl = new Vector3(Div(worldScale.x, ps.x), Div(worldScale.y, ps.y), Div(worldScale.z, ps.z));
            }
            EngineLoop.RefreshTree(this);
        }
        static float Div(float a, float b) => b == 0f ? 0f : a / b;

        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Vector3 localScale { get => localScl; set => localScl = value; }
        internal Vector3 lossyScale => parentT is null ? localScl : Vector3.Scale(parentT.lossyScale, localScl);
        /// <summary>World position: the parents' positions and scales (rotations are not applied to positions).</summary>
        public Vector3 position
        {
            get => parentT is null ? localPos : parentT.position + Vector3.Scale(parentT.lossyScale, localPos);
            set
            {
                if (parentT is null) { localPos = value; return; }
                var d = value - parentT.position; var s = parentT.lossyScale;
                localPos = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
            }
        }
        /// <summary>
        /// Parent and local rotations combine by adding (getter) or subtracting (setter) their
        /// Euler angles, each wrapped to 0 to 360, where Unity multiplies quaternions. This agrees
        /// with Unity only for turns about a single axis: parent z 90 and local z 300 give z 30.
        /// </summary>
        public Quaternion rotation
        {
            get => parentT is null ? localRot : Quaternion.Euler(parentT.rotation.eulerAngles + localRot.eulerAngles);
            set => localRot = parentT is null ? value : Quaternion.Euler(value.eulerAngles - parentT.rotation.eulerAngles);
        }

        /// <summary>The child of that name (active or not); "a/b" walks down the path.</summary>
        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                t = part == ".." ? t.parentT : t.children.FirstOrDefault(c => !c.destroyed && c.name == part);
                if (t is null) return null;
            }
            return t;
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>The position relative to the anchors (taken at the parent's pivot): the local x and y.</summary>
        public Vector2 anchoredPosition { get => new Vector2(localPos.x, localPos.y); set => localPos = new Vector3(value.x, value.y, localPos.z); }
    }

    public class UnityException : Exception { public UnityException(string message) : base(message) { } }

    public class YieldInstruction { }
    public class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingOn;
        float waitUntil;
        int yieldFrame = -1;
        internal bool done;
        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; root = routine; stack.Push(routine); }
        internal void Stop() { done = true; EngineLoop.coroutines.Remove(this); }

        bool Waiting() => waitingOn switch
        {
            WaitForSeconds _ => Time.time < waitUntil - 1e-4f,
            Coroutine c => !c.done,
            AsyncOperation ao => !ao.isDone,
            _ => false
        };

        /// <summary>Resumes the routine unless what it waits on is not over: `null` waits a frame, WaitForSeconds on
        /// Time.time, a Coroutine until it ends; a yielded IEnumerator runs nested, as part of this routine.</summary>
        internal void Step()
        {
            if (done || Waiting() || (waitingOn == null && yieldFrame == EngineLoop.frame)) return;
            waitingOn = null;
            while (!done)
            {
                var top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Stop(); return; }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) { Stop(); return; }
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                waitingOn = y;
                yieldFrame = EngineLoop.frame;
                if (y is WaitForSeconds ws) waitUntil = Time.time + ws.seconds;
                else if (y is Coroutine || y is AsyncOperation) { if (Waiting()) return; waitingOn = null; continue; }
                return;
            }
        }
    }
    public sealed class WaitForSeconds : YieldInstruction { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
}
