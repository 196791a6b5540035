// Stand-in for the game engine's player loop (UnityEngine): scene loading, object lifecycle
// (Awake, Start, Update, FixedUpdate), coroutines, delayed destruction, Instantiate of a whole
// hierarchy, and game and real time. No rendering. Engine is the small host-facing part: the host
// registers scene builders, runs frames and delivers clicks and messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Each frame adds FrameTime times timeScale to game time, however long the frame really
        /// took; Unity measures each frame's real duration instead.
        /// </summary>
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
    }

    public static class Engine
    {
        /// <summary>One frame is a sixtieth of a second of real time; physics steps every 0.02 s of game time.</summary>
        public const float FrameTime = 1f / 60, FixedStep = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly HashSet<Object> dying = new HashSet<Object>();
        internal static bool building;
        internal static int frameCount;
        static List<GameObject> built = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static string pendingScene;
        static int version, cachedVersion = -1;
        static List<GameObject> active;
        static float fixedTime;

        public static string sceneName { get; private set; } = "";
        public static readonly List<string> log = new List<string>();
        /// <summary>Runs once a frame after the scripts, with the frame's game time; the tweens use it.</summary>
        public static event Action<float> FrameEnd;
        public static event Action Resetting;

        public static void AddScene(string name, Action build) => scenes[name] = build;

        /// <summary>Removes every object and coroutine and sets time and input back, for a fresh start.</summary>
        public static void Reset()
        {
            foreach (var g in objects.ToList()) DestroyNow(g);
            objects.Clear();
            coroutines.Clear();
            dying.Clear();
            Physics2D.contacts.Clear();
            log.Clear();
            pendingScene = null;
            sceneName = "";
            Time.timeScale = 1;
            Time.time = Time.unscaledTime = Time.deltaTime = fixedTime = 0;
            Input.Clear();
            Resetting?.Invoke();
        }

        /// <summary>A template kept outside the scene: it never runs, and Instantiate copies it into the scene.</summary>
        public static GameObject Prefab(string name)
        {
            var g = new GameObject(name) { prefab = true };
            Changed();
            return g;
        }

        internal static void Changed() => version++;

        internal static void Register(GameObject g)
        {
            Changed();
            objects.Add(g);
            if (building) built.Add(g);
        }

        internal static void Log(string line) => log.Add(line);

        internal static IEnumerable<GameObject> Subtree(GameObject g) =>
            new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Subtree(c.gameObject)));

        /// <summary>The scene's active objects, kept until something is made, moved, turned on or off, or removed.</summary>
        public static List<GameObject> ActiveObjects()
        {
            if (cachedVersion != version)
            {
                active = objects.Where(g => g.inScene && g.activeInHierarchy).ToList();
                cachedVersion = version;
            }
            return active;
        }

        internal static void RequestScene(string name)
        {
            if (!scenes.ContainsKey(name)) Debug.LogError($"Scene '{name}' couldn't be loaded: it is not in the build.");
            else pendingScene = name;
        }

        static void LoadPendingScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (var g in objects.Where(g => g.transform.parent == null && !g.persistent).ToList()) DestroyNow(g);
            Physics2D.contacts.Clear();
            built = new List<GameObject>();
            building = true;
            try { scenes[name](); }
            finally { building = false; }
            sceneName = name;
            foreach (var g in built.Where(g => g.inScene && g.activeInHierarchy).ToList())
                foreach (var c in g.components.ToList()) Awaken(c);
        }

        /// <summary>Runs frames for the given seconds of real time.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Frame();
        }

        public static void Frame()
        {
            frameCount++;
            if (pendingScene != null) LoadPendingScene();
            // What a Start turns on or makes starts in the same frame, before any Update.
            for (var waiting = Unstarted(); waiting.Count > 0; waiting = Unstarted())
                foreach (var m in waiting)
                    if (!m.started && Live(m)) { m.started = true; Call(m, "Start"); }

            float dt = FrameTime * Time.timeScale;
            Time.unscaledTime += FrameTime;
            Time.time += dt;
            fixedTime += dt;
            Time.deltaTime = FixedStep;
            while (fixedTime >= FixedStep - 1e-6f)
            {
                fixedTime -= FixedStep;
                foreach (var m in Behaviours()) if (m.started && Live(m)) Call(m, "FixedUpdate");
                Physics2D.Step();
            }
            Time.deltaTime = dt;
            foreach (var m in Behaviours()) if (m.started && Live(m)) Call(m, "Update");
            foreach (var c in coroutines.ToList()) Resume(c);
            coroutines.RemoveAll(c => c.done);
            Animator.StepAll(dt);
            FrameEnd?.Invoke(dt);
            Input.EndFrame();
            DestroyDue();
        }

        static List<MonoBehaviour> Behaviours() =>
            ActiveObjects().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

        static List<MonoBehaviour> Unstarted() => Behaviours().Where(m => m.awoken && !m.started && Live(m)).ToList();

        static bool Live(MonoBehaviour m) => !m.destroyed && m.enabled && m.gameObject.activeInHierarchy && m.gameObject.inScene;

        /// <summary>What the pointer does to a sprite button: OnMouseDown, then OnMouseUp.</summary>
        public static void Click(GameObject target)
        {
            // Both messages go straight to the given object in this stub; Unity sends them only to
            // an object whose collider is under the pointer.
            Send(target, "OnMouseDown");
            Send(target, "OnMouseUp");
        }

        /// <summary>Calls a message such as OnApplicationPause on every script of the object.</summary>
        public static void Send(GameObject target, string message, params object[] args)
        {
            foreach (var m in target.components.OfType<MonoBehaviour>().ToList())
                if (!m.destroyed) Call(m, message, args);
        }

        static void DestroyDue()
        {
            foreach (var o in dying.Where(o => o.destroyAt <= Time.time).ToList())
            {
                dying.Remove(o);
                if (o is GameObject g) DestroyNow(g);
                else if (o is Component c && !c.destroyed) { c.destroyed = true; c.gameObject.components.Remove(c); }
            }
        }

        /// <summary>
        /// Removes the object and its whole subtree at once without calling any script message;
        /// Unity calls OnDisable and OnDestroy on the scripts of an active object it destroys.
        /// </summary>
        static void DestroyNow(GameObject g)
        {
            Changed();
            foreach (var part in Subtree(g).ToList())
            {
                part.destroyed = true;
                foreach (var c in part.components) c.destroyed = true;
                objects.Remove(part);
            }
            g.transform.parent?.children.Remove(g.transform);
        }

        internal static void Awaken(Component c)
        {
            // Awaken calls only Awake; in Unity, OnEnable follows each Awake on an active object.
            if (c is MonoBehaviour m && !m.awoken && c.gameObject.inScene && c.gameObject.activeInHierarchy)
            {
                m.awoken = true;
                Call(m, "Awake");
            }
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out var found)) return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return methods[(type, name, parameters)] = found;
        }

        internal static void Call(MonoBehaviour m, string name, params object[] args)
        {
            var method = FindMethod(m.GetType(), name, args.Length);
            if (method == null) return;
            try { method.Invoke(m, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException, m, name); }
        }

        static void LogException(Exception e, MonoBehaviour m, string where) =>
            Debug.LogError($"{e.GetType().Name}: {e.Message} ({m.GetType().Name}.{where} on {m.gameObject.name})");

        internal static void Step(Coroutine c)
        {
            c.startFrame = frameCount;
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception e)
            {
                c.done = true;
                LogException(e, c.owner, c.methodName ?? "coroutine");
                return;
            }
            object wait = c.routine.Current;
            // Any other yielded value sets both times to 0 and resumes after the next frame's
            // Update. This includes yield null, WaitForEndOfFrame and a nested coroutine. Unity
            // waits for a yielded coroutine to finish, and it runs WaitForEndOfFrame after
            // rendering.
            c.resumeAt = wait is WaitForSeconds w ? Time.time + w.seconds : 0;
            c.resumeAtReal = wait is WaitForSecondsRealtime r ? Time.unscaledTime + r.seconds : 0;
        }

        static void Resume(Coroutine c)
        {
            if (c.done || c.startFrame == frameCount) return;
            if (!c.owner || !c.owner.gameObject.activeInHierarchy) { c.done = true; return; }
            if (Time.time + 1e-5f >= c.resumeAt && Time.unscaledTime + 1e-5f >= c.resumeAtReal) Step(c);
        }

        /// <summary>
        /// Copies an object with its children and components. The serialized fields (public or
        /// [SerializeField]) are copied, and references to objects inside the copied hierarchy point
        /// at their copies; other fields start fresh, as after loading.
        /// </summary>
        internal static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation, Transform parent)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component, Component)>();
            GameObject Copy(GameObject o)
            {
                var copy = new GameObject(o.name) { tag = o.tag, active = o.active };
                map[o] = copy;
                map[o.transform] = copy.transform;
                copy.transform.localRotation = o.transform.localRotation;
                copy.transform.localScale = o.transform.localScale;
                foreach (var c in o.components.Where(c => !(c is Transform)))
                {
                    var made = (Component)Activator.CreateInstance(c.GetType());
                    copy.Attach(made);
                    map[c] = made;
                    pairs.Add((c, made));
                }
                foreach (var child in o.transform.children)
                {
                    var childCopy = Copy(child.gameObject);
                    childCopy.transform.parent = copy.transform;
                    childCopy.transform.localPosition = child.localPosition;
                }
                return copy;
            }
            var root = Copy(original);
            root.name = original.name + "(Clone)";
            foreach (var (from, to) in pairs) CopyFields(from, to, map);
            root.transform.parent = parent;
            root.transform.localPosition = position ?? original.transform.localPosition;
            if (rotation.HasValue) root.transform.rotation = rotation.Value;
            if (root.inScene && !building)
                foreach (var g in Subtree(root).Where(g => g.activeInHierarchy).ToList())
                    foreach (var c in g.components.ToList()) Awaken(c);
            return root;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (var t = from.GetType(); t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
                        f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var copy) ? copy : o;
                case Array a:
                    var array = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) array.SetValue(Remap(a.GetValue(i), map), i);
                    return array;
                case IList list when value.GetType().IsGenericType:
                    var newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list) newList.Add(Remap(item, map));
                    return newList;
            }
            var type = value.GetType();
            if (type.IsClass && type != typeof(string) && type.IsDefined(typeof(SerializableAttribute), false))
            {
                var made = Activator.CreateInstance(type, true);
                CopyFields(value, made, map);
                return made;
            }
            // A public field of a type Unity does not serialize, such as a Dictionary or a
            // delegate, reaches here, and the copy shares the original's instance; Unity does not
            // copy such a field.
            return value;
        }
    }
}
