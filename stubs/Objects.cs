// Stand-in for the game engine's object model (UnityEngine: Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform, coroutines). Not the engine's code: a plain version of the
// members the game calls, with the engine's rules where the game rests on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal readonly int id = ++lastId;
        string objectName = "";
        internal bool destroyed;
        internal float destroyAt = float.MaxValue;

        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>A destroyed object counts as null, as in the engine.</summary>
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;
        public override int GetHashCode() => id;
        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object => (T)(Object)Engine.Clone(ToGameObject(original), null, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)(Object)Engine.Clone(ToGameObject(original), position, rotation, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)(Object)Engine.Clone(ToGameObject(original), null, null, parent);

        /// <summary>
        /// Only GameObjects can be copied here, and Instantiate throws ArgumentException for any
        /// other object. Unity also accepts a component: it copies that component's whole
        /// GameObject and returns the matching component of the copy.
        /// </summary>
        static GameObject ToGameObject(Object o) => o as GameObject ?? throw new ArgumentException("only GameObjects are instantiated here");

        /// <summary>Removes the object at the end of this frame, or t seconds of game time later.</summary>
        public static void Destroy(Object obj, float t = 0)
        {
            if (!obj) return;
            obj.destroyAt = Math.Min(obj.destroyAt, Time.time + t);
            Engine.dying.Add(obj);
        }

        public static void DestroyObject(Object obj) => Destroy(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            go.transform.root.gameObject.persistent = true;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.ActiveObjects().SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal bool prefab;
        internal bool persistent;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.Register(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool inScene => !destroyed && !transform.root.gameObject.prefab;

        /// <summary>
        /// When the object goes inactive, the only effect on its scripts here is that their
        /// coroutines stop. Unity stops them too, but it also sends OnDisable to those scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            var wereOn = Engine.Subtree(this).Where(g => g.activeInHierarchy).ToList();
            active = value;
            Engine.Changed();
            if (was == activeInHierarchy || !inScene || Engine.building) return;
            foreach (var go in value ? Engine.Subtree(this).Where(g => g.activeInHierarchy).ToList() : wereOn)
                foreach (var c in go.components.ToList())
                    if (value) Engine.Awaken(c);
                    else if (c is MonoBehaviour m) m.StopAllCoroutines();
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is Camera camera) Camera.all.Add(camera);
        }

        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            var c = (Component)Activator.CreateInstance(componentType);
            Attach(c);
            if (inScene && activeInHierarchy && !Engine.building) Engine.Awaken(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() =>
            Engine.Subtree(this).Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        /// <summary>By name, or by a path such as "Canvas/GUF2"; active objects of the scene only.</summary>
        public static GameObject Find(string name)
        {
            var parts = name.Split('/');
            return Engine.ActiveObjects().FirstOrDefault(g => PathEndsWith(g, parts));
        }

        static bool PathEndsWith(GameObject g, string[] parts)
        {
            var t = g.transform;
            for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
                if (t == null || t.gameObject.name != parts[i]) return false;
            return true;
        }

        public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.ActiveObjects().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so switching it calls no OnEnable or OnDisable. Unity calls those
        /// on a MonoBehaviour when enabled changes.
        /// </summary>
        public bool enabled = true;
    }

    public enum Space { World, Self }

    /// <summary>A translation-only hierarchy: a child's position follows its parent's.</summary>
    public class Transform : Component
    {
        Vector3 local;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                Engine.Changed();
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform root => parentTransform == null ? this : parentTransform.root;
        public Vector3 localPosition { get => local; set => local = value; }
        public Vector3 position
        {
            // A child's world position is its parent's position plus its local offset, with no
            // rotation or scale applied. Unity turns and scales that offset by the parent's
            // transform. Likewise, rotation below is only localRotation and is not combined with
            // the parents' rotations.
            get => parentTransform == null ? local : parentTransform.position + local;
            set => local = parentTransform == null ? value : value - parentTransform.position;
        }
        public Quaternion rotation { get => localRotation; set => localRotation = value; }
        public Vector3 localEulerAngles { set => localRotation = Quaternion.Euler(value); }
        public Vector3 up => rotation * Vector3.up;
        public Vector3 forward => rotation * Vector3.forward;

        public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
            position += relativeTo == Space.World ? translation : rotation * translation;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
    }

    public class SerializeField : Attribute { }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal IEnumerator routine;
        internal int startFrame;
        internal float resumeAt, resumeAtReal;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(string methodName)
        {
            var method = Engine.FindMethod(GetType(), methodName, 0);
            return StartCoroutine((IEnumerator)method.Invoke(this, null), methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine) => StartCoroutine(routine, null);

        Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{name}' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = this, methodName = methodName, routine = routine, startFrame = Engine.frameCount };
            Engine.coroutines.Add(c);
            Engine.Step(c);
            return c;
        }

        public void StopCoroutine(string methodName) => Stop(c => c.methodName == methodName);
        public void StopCoroutine(IEnumerator routine) => Stop(c => c.routine == routine);
        public void StopAllCoroutines() => Stop(c => true);

        void Stop(Func<Coroutine, bool> which)
        {
            foreach (var c in Engine.coroutines)
                if (c.owner == (object)this && which(c)) c.done = true;
        }

        public static void print(object message) => Debug.Log(message);
    }
}

namespace UnityEngine.Serialization
{
    /// <summary>The game only names this namespace; this attribute is what the engine keeps there.</summary>
    public class FormerlySerializedAsAttribute : System.Attribute
    {
        /// <summary>
        /// The old name is dropped here. Unity keeps it in the attribute's oldName property.
        /// </summary>
        public FormerlySerializedAsAttribute(string oldName) { }
    }
}
