// Stand-in for the Unity player loop (not Unity API): EngineLoop runs frames (Start, Update, Invoke,
// coroutines, end-of-frame destruction), keeps every live object and calls the messages (Awake,
// OnEnable, Start, Update, OnDisable, OnDestroy) by reflection. Also Time, Input, and the cloner
// behind Object.Instantiate.
// 2D contacts, a plain rule of its own for Unity's 2D physics: an active object carrying a SpriteRenderer and a script that
// receives OnCollisionEnter2D or OnCollisionExit2D is a body, a box the size of its scale (its sprite a unit square) around its
// position. Each frame, before the Updates, two bodies whose boxes come to overlap get OnCollisionEnter2D, and when they part
// (or one of them goes) OnCollisionExit2D, each body's scripts with the other in Collision2D.gameObject.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
#pragma warning disable SYSLIB0050 // FieldAttributes.NotSerialized: the [NonSerialized] fields that Instantiate does not copy

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        internal static readonly List<(Object obj, float time)> destroyQueue = new List<(Object, float)>();
        internal static int suspended, frame;
        internal class InvokeEntry { public MonoBehaviour owner; public string method; public float due; }

        /// <summary>Every live GameObject, active or not.</summary>
        public static IEnumerable<GameObject> AllObjects => objects.Where(g => !g.destroyed).ToArray();

        /// <summary>One frame: pending Start()s, Update()s, due Invokes, coroutines, then what Destroy marked is
        /// destroyed (end of frame). Time.time advances by Time.deltaTime (0.02 s).</summary>
        public static void Frame()
        {
            frame++;
            Time.time = frame * Time.deltaTime;
            Input.BeginFrame();
            RunStarts();
            Contacts();
            // Only Update is sent each frame; this loop never calls FixedUpdate or LateUpdate,
            // which Unity sends every frame (FixedUpdate on its physics step), so code in those
            // methods never runs here.
            foreach (var mb in behaviours.ToArray()) if (mb.live && mb.started && !mb.destroyed) Send(mb, "Update");
            foreach (var e in invokes.ToArray())
            {
                if (e.due > Time.time || !invokes.Remove(e) || e.owner.destroyed) continue;
                if (!Send(e.owner, e.method)) Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
            }
            foreach (var co in coroutines.ToArray()) co.Step();
            RunStarts();
            foreach (var d in destroyQueue.ToArray())
                if (d.time <= Time.time) { destroyQueue.Remove(d); DestroyNow(d.obj, true); }
            Input.EndFrame();
        }

        public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

        /// <summary>Input.GetKeyDown(k)/GetKey(k) are true during the next Frame(), GetKeyUp(k) in the one after.</summary>
        public static void PressKey(KeyCode k) => Input.pending.Add(k);

        /// <summary>Destroys every object (DontDestroyOnLoad ones too) without calling their messages and clears
        /// the engine's statics (time, input, active scene, PlayerPrefs cache, screen size).</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToArray())
            {
                go.destroyed = true;
                foreach (var c in go.components) c.destroyed = true;
            }
            objects.Clear(); behaviours.Clear(); startQueue.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); contacts.Clear();
            suspended = 0; frame = 0;
            Time.time = 0f;
            Input.Reset();
            SceneManagement.SceneManager.activeName = "";
            PlayerPrefs.Unload();
            Screen.Reset();
            Photon.Pun.PhotonNetwork.Server.Reset();
            Random.InitState(0); // tests replay the same rolls
            // As a new play session's domain reload does: the scripts' statics that held objects are null again.
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                if (asm != typeof(EngineLoop).Assembly && !asm.IsDynamic)
                    foreach (var t in asm.GetTypes().Where(t => typeof(MonoBehaviour).IsAssignableFrom(t) && !t.ContainsGenericParameters))
                        foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (typeof(Object).IsAssignableFrom(f.FieldType) && !f.IsInitOnly && !f.IsLiteral) f.SetValue(null, null);
        }

        internal static IEnumerable<Transform> Roots() => objects.Where(g => !g.destroyed && g.tr.parentT is null).Select(g => g.tr);

        static readonly HashSet<(GameObject, GameObject)> contacts = new HashSet<(GameObject, GameObject)>();
        static void Contacts()
        {
            var bodies = behaviours.Where(mb => mb.live && (FindMethod(mb.GetType(), "OnCollisionEnter2D", 1) ?? FindMethod(mb.GetType(), "OnCollisionExit2D", 1)) != null)
                .Select(mb => mb.go).Distinct().Where(g => g.GetComponent<SpriteRenderer>() != null).ToList();
            foreach (var (a, b) in contacts.ToArray())
                if (!bodies.Contains(a) || !bodies.Contains(b) || !Touching(a, b)) { contacts.Remove((a, b)); Collide(a, b, "OnCollisionExit2D"); }
            bodies = bodies.OrderBy(g => g.GetInstanceID()).ToList(); // a pair is (the older, the newer)
            for (int i = 0; i < bodies.Count; i++)
                for (int j = i + 1; j < bodies.Count; j++)
                    if (Touching(bodies[i], bodies[j]) && contacts.Add((bodies[i], bodies[j]))) Collide(bodies[i], bodies[j], "OnCollisionEnter2D");
        }

        static bool Touching(GameObject a, GameObject b)
        {
            Vector3 d = a.tr.position - b.tr.position, sa = a.tr.lossyScale, sb = b.tr.lossyScale;
            return Math.Abs(d.x) * 2 < Math.Abs(sa.x) + Math.Abs(sb.x) && Math.Abs(d.y) * 2 < Math.Abs(sa.y) + Math.Abs(sb.y);
        }

        static void Collide(GameObject a, GameObject b, string message)
        {
            foreach (var (self, other) in new[] { (a, b), (b, a) })
                foreach (var c in self.components.ToArray()) if (c is MonoBehaviour mb && mb.live && !mb.destroyed) Send(mb, message, new Collision2D { gameObject = other });
        }

        static void RunStarts()
        {
            for (int guard = 0; guard < 100 && startQueue.Count > 0; guard++)
            {
                var batch = startQueue.ToArray();
                startQueue.Clear();
                foreach (var mb in batch)
                {
                    if (mb.destroyed || mb.started || !mb.live) continue;
                    mb.started = true;
                    Send(mb, "Start");
                }
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb) { behaviours.Add(mb); Refresh(mb); }
        }

        /// <summary>Brings a behaviour's messages up to date with its object's state: Awake the first time the
        /// object is active, OnEnable/OnDisable when it starts/stops being active and enabled, Start queued.</summary>
        internal static void Refresh(MonoBehaviour mb)
        {
            if (suspended > 0 || mb.destroyed || mb.go == null) return;
            bool active = mb.go.activeInHierarchy;
            if (!active)
            {
                if (mb.live) { mb.live = false; Send(mb, "OnDisable"); }
                StopCoroutines(mb);
                return;
            }
            if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
            bool shouldLive = mb.m_Enabled && !mb.destroyed && mb.go.activeInHierarchy;
            if (shouldLive && !mb.live)
            {
                mb.live = true;
                Send(mb, "OnEnable");
                if (!mb.started && !startQueue.Contains(mb)) startQueue.Add(mb);
            }
            else if (!shouldLive && mb.live) { mb.live = false; Send(mb, "OnDisable"); }
        }

        internal static void RefreshTree(Transform t)
        {
            if (suspended > 0 || t.destroyed) return;
            foreach (var c in t.go.components.ToArray()) if (c is MonoBehaviour mb) Refresh(mb);
            foreach (var ch in t.children.ToArray()) RefreshTree(ch);
        }

        internal static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (var co in coroutines.ToArray()) if (co.owner == mb) co.Stop();
        }

        internal static void DestroyNow(Object obj, bool messages)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject go)
            {
                foreach (var ch in go.tr.children.ToArray()) DestroyNow(ch.go, messages);
                foreach (var c in go.components.ToArray()) DestroyComponent(c, messages);
                go.tr.parentT?.children.Remove(go.tr);
                go.tr.parentT = null;
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Transform tr) DestroyNow(tr.go, messages);
            else if (obj is Component comp)
            {
                DestroyComponent(comp, messages);
                comp.go?.components.Remove(comp);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c, bool messages)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (mb.live && messages) { mb.live = false; Send(mb, "OnDisable"); }
                if (mb.awoken && messages) Send(mb, "OnDestroy");
                StopCoroutines(mb);
                invokes.RemoveAll(e => e.owner == mb);
                behaviours.Remove(mb);
                startQueue.Remove(mb);
            }
            c.destroyed = true;
        }

        internal static IEnumerable<Object> FindAll(Type type, bool includeInactive)
        {
            foreach (var go in objects.ToArray())
            {
                if (go.destroyed || (!includeInactive && !go.activeInHierarchy)) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (var c in go.components) if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        internal static Object[] ToTypedArray(Type type, IEnumerable<Object> items)
        {
            var list = items.ToList();
            var arr = Array.CreateInstance(typeof(Object).IsAssignableFrom(type) ? type : typeof(Object), list.Count);
            for (int i = 0; i < list.Count; i++) arr.SetValue(list[i], i);
            return (Object[])arr;
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
        /// <summary>The instance method of that name (public or not, declared on the type or a base) taking <paramref name="argCount"/> arguments.</summary>
        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            if (methodCache.TryGetValue((type, name, argCount), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argCount && !x.IsGenericMethodDefinition);
            return methodCache[(type, name, argCount)] = m;
        }

        /// <summary>Calls a message (with its argument when it takes one); an exception is logged, as Unity does. False if there is no such method.</summary>
        internal static bool Send(MonoBehaviour mb, string message, params object[] args)
        {
            var m = FindMethod(mb.GetType(), message, args.Length);
            if (m == null && args.Length > 0) { m = FindMethod(mb.GetType(), message, 0); args = Array.Empty<object>(); }
            if (m == null) return false;
            try
            {
                var r = m.Invoke(mb, args);
                if (r is IEnumerator routine && mb.go != null && mb.go.activeInHierarchy) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
            return true;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// A fixed 0.02 s here, so Time.time is exactly frame × 0.02 (frame 50 gives 1.0 s);
        /// Unity's deltaTime is the measured, time-scaled length of the last frame and varies from
        /// frame to frame.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    /// <summary>Keys come from EngineLoop.PressKey; the mouse buttons are KeyCode.Mouse0..Mouse6.</summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>(), lastDown = new HashSet<KeyCode>();
        /// <summary>Settable by the player (Unity reads it from the mouse).</summary>
        public static Vector3 mousePosition { get; set; } = Middle; // the pointer rests mid-screen, off the edges that scroll the map
        public static Vector2 mouseScrollDelta { get; set; }
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>
        /// In this stub a held key reads true only in the one frame after PressKey, the same as
        /// GetKeyDown; Unity's GetKey stays true in every frame while the key is held, so
        /// GetMouseButton below behaves the same way.
        /// </summary>
        public static bool GetKey(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetKeyDown(string name) => GetKeyDown(KeyFromName(name));
        /// <summary>Unity's key names: "backspace", "a", "1", "left shift", "up" ...</summary>
        static KeyCode KeyFromName(string name)
        {
            var n = (name ?? "").Replace(" ", "").ToLowerInvariant();
            if (n.Length == 1 && char.IsDigit(n[0])) return KeyCode.Alpha0 + (n[0] - '0');
            switch (n)
            {
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
                case "enter": return KeyCode.KeypadEnter;
                case "leftctrl": return KeyCode.LeftControl;
                case "rightctrl": return KeyCode.RightControl;
            }
            return Enum.TryParse(n, true, out KeyCode k) ? k : throw new ArgumentException("Input Key named: " + name + " is unknown");
        }
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);

        internal static void BeginFrame()
        {
            up.Clear(); up.UnionWith(lastDown);
            down.Clear(); down.UnionWith(pending);
            pending.Clear();
        }
        internal static void EndFrame()
        {
            lastDown.Clear(); lastDown.UnionWith(down);
            down.Clear(); up.Clear();
            mouseScrollDelta = Vector2.zero;
        }
        static Vector3 Middle => new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
        internal static void Reset() { pending.Clear(); down.Clear(); up.Clear(); lastDown.Clear(); mousePosition = Middle; mouseScrollDelta = Vector2.zero; }
    }

    /// <summary>The GUI event being handled; this loop sends no OnGUI, so it stands at Repaint.</summary>
    public class Event
    {
        /// <summary>
        /// Always the same object with type Repaint in this stub; in Unity, Event.current is null
        /// outside OnGUI, so code that tests it for null sees a value here where Unity would give
        /// none.
        /// </summary>
        public static Event current { get; } = new Event();
        public EventType type => EventType.Repaint;
    }
    public enum EventType { Repaint }

    /// <summary>Object.Instantiate: copies the object, its children and its components' serialized fields
    /// (public or [SerializeField], as Unity's serializer does), references into the original pointing into the copy.</summary>
    static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, new Dictionary<Object, Object>(), 0);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            EngineLoop.suspended++;
            GameObject root;
            try
            {
                root = CopyTree(srcGo, map);
                root.name = srcGo.name + "(Clone)";
                foreach (var kv in map.ToArray()) if (kv.Key is Component c) CopyFields(c, kv.Value, map, 0);
                if (parent is not null)
                {
                    root.tr.SetParent(parent, worldStays);
                }
                if (pos.HasValue) root.tr.position = pos.Value;
                if (rot.HasValue) root.tr.rotation = rot.Value;
            }
            finally { EngineLoop.suspended--; }
            EngineLoop.RefreshTree(root.tr);
            return original is GameObject ? root : map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.tr.GetType(), src.name) { tag = src.tag };
            go.activeSelfField = src.activeSelfField;
            map[src] = go; map[src.tr] = go.tr;
            foreach (var c in src.components)
            {
                if (c.destroyed || c is Transform) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.go = go;
                go.components.Add(nc);
                EngineLoop.ComponentAdded(nc);
                map[c] = nc;
            }
            foreach (var ch in src.tr.children)
            {
                if (ch.destroyed) continue;
                var nch = CopyTree(ch.go, map).tr;
                nch.parentT = go.tr;
                go.tr.children.Add(nch);
            }
            return go;
        }

        static bool Serialized(FieldInfo f)
            => !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && (f.Attributes & FieldAttributes.NotSerialized) == 0
               && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && SerializableType(f.FieldType, 0);

        static bool SerializableType(Type t, int depth)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (typeof(Events.UnityEventBase).IsAssignableFrom(t)) return true;
            if (depth == 0 && t.IsArray && t.GetArrayRank() == 1) return SerializableType(t.GetElementType(), 1);
            if (depth == 0 && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializableType(t.GetGenericArguments()[0], 1);
            if (t.IsArray || t.IsGenericTypeDefinition || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return false;
            return t.IsDefined(typeof(SerializableAttribute), false) || (t.IsValueType && t.Namespace == "UnityEngine");
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            var type = dst.GetType();
            if (!fieldCache.TryGetValue(type, out var fields))
            {
                var list = new List<FieldInfo>();
                for (var t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
                    list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(Serialized));
                fieldCache[type] = fields = list.ToArray();
            }
            foreach (var f in fields) f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, map, depth));
        }

        /// <summary>As Unity's serializer: null strings, lists, arrays and [Serializable] classes come back as "", empty, new.</summary>
        static object CopyValue(object v, Type declared, Dictionary<Object, Object> map, int depth)
        {
            if (typeof(Object).IsAssignableFrom(declared))
                return v is Object o && map.TryGetValue(o, out var mapped) ? mapped : v;
            if (declared == typeof(string)) return v ?? "";
            if (declared.IsValueType) return v;
            if (typeof(Events.UnityEventBase).IsAssignableFrom(declared))
                return Activator.CreateInstance(v?.GetType() ?? declared, true);
            if (declared.IsArray)
            {
                var et = declared.GetElementType();
                var src = v as Array;
                var arr = Array.CreateInstance(et, src?.Length ?? 0);
                for (int i = 0; i < arr.Length; i++) arr.SetValue(CopyValue(src.GetValue(i), et, map, depth + 1), i);
                return arr;
            }
            if (declared.IsGenericType && declared.GetGenericTypeDefinition() == typeof(List<>))
            {
                var et = declared.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(declared);
                if (v is IList src) foreach (var x in src) list.Add(CopyValue(x, et, map, depth + 1));
                return list;
            }
            if (depth >= 7) return null;
            object inst;
            try { inst = Activator.CreateInstance(declared, true); }
            catch (MissingMethodException) { inst = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(declared); }
            if (v != null) CopyFields(v, inst, map, depth + 1);
            return inst;
        }
    }
}
