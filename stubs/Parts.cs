// Stand-in for the game engine's components (UnityEngine: renderers, sound, animation, 2D trigger
// physics, UI buttons and texts, events). Not the engine's code. Nothing is drawn or heard: the
// parts hold their values, a sound is written to the log, and the physics is boxes that overlap.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        [NonSerialized] Material own;

        /// <summary>Each renderer gets its own copy of the material the first time it is asked for.</summary>
        public Material material
        {
            get => own ?? (own = new Material { name = "material" });
            set => own = value;
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class AudioSource : Behaviour
    {
        public bool mute;

        public void PlayOneShot(AudioClip clip, float volumeScale = 1)
        {
            if (!mute) Debug.Log("sound: " + (clip ? clip.name : "none"));
        }
    }

    /// <summary>
    /// No animation is played. A clip may carry one event: after eventTime seconds of game time in
    /// an enabled animator, eventMethod is sent to the object's scripts, as at the end of a clip.
    /// </summary>
    public class Animator : Behaviour
    {
        public float eventTime;
        public string eventMethod;
        [NonSerialized] float played;

        internal static void StepAll(float dt)
        {
            foreach (var a in Engine.ActiveObjects().SelectMany(g => g.components).OfType<Animator>().Where(a => a.enabled && a.eventMethod != null).ToList())
            {
                a.played += dt;
                if (a.played < a.eventTime) continue;
                a.played = 0;
                Engine.Send(a.gameObject, a.eventMethod);
            }
        }
    }

    /// <summary>A box of the given size round the object's position.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal bool Overlaps(Collider2D other)
        {
            Vector2 a = (Vector2)transform.position + offset, b = (Vector2)other.transform.position + other.offset;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
        }

        internal bool Live => !destroyed && enabled && gameObject.inScene && gameObject.activeInHierarchy;
    }

    public class PolygonCollider2D : Collider2D { }

    /// <summary>Each physics step, overlapping colliders get OnTriggerEnter2D once, then OnTriggerStay2D.</summary>
    public static class Physics2D
    {
        internal static HashSet<(int, int)> contacts = new HashSet<(int, int)>();

        internal static void Step()
        {
            var colliders = Engine.ActiveObjects().SelectMany(g => g.components).OfType<Collider2D>().Where(c => c.enabled).ToList();
            var touching = new HashSet<(int, int)>();
            var events = new List<(Collider2D, Collider2D, string)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
                    var key = (a.id, b.id);
                    touching.Add(key);
                    events.Add((a, b, contacts.Contains(key) ? "OnTriggerStay2D" : "OnTriggerEnter2D"));
                }
            contacts = touching;
            foreach (var (a, b, message) in events)
            {
                if (a.Live && b.Live) Engine.Send(a.gameObject, message, b);
                if (a.Live && b.Live) Engine.Send(b.gameObject, message, a);
            }
        }
    }
}

namespace UnityEngine.Events
{
    /// <summary>A call set up in the scene: a method of an object, with at most one argument.</summary>
    [Serializable]
    public class PersistentCall
    {
        public Object target;
        public string methodName;
        public string argument;
    }

    [Serializable]
    public class UnityEvent
    {
        public List<PersistentCall> calls = new List<PersistentCall>();

        /// <summary>For the scene builders: what the inspector would hold.</summary>
        public void AddPersistentListener(Object target, string methodName, string argument = null) =>
            calls.Add(new PersistentCall { target = target, methodName = methodName, argument = argument });

        public void Invoke()
        {
            foreach (var call in calls.ToList())
            {
                if (!call.target) continue;
                int count = call.argument == null ? 0 : 1;
                var method = call.target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                    .First(m => m.Name == call.methodName && m.GetParameters().Length == count);
                var args = count == 0 ? null : new[] { Convert.ChangeType(call.argument, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
                try { method.Invoke(call.target, args); }
                catch (TargetInvocationException e) { Debug.LogError($"{e.InnerException.GetType().Name}: {e.InnerException.Message} ({call.methodName})"); }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
