// Stand-in for the tweening plug-in (DG.Tweening). Not the plug-in's code: a tween moves a value
// from where it is to where it should be over game time, one step each frame of the engine, then
// calls OnComplete; a sequence plays its tweens one after another.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal float duration, elapsed;
        internal UnityEngine.Object target;
        internal Action begin;
        internal Action<float> apply;
        internal TweenCallback onComplete;
        bool begun;

        /// <summary>Spends what it needs of dt; true once finished, or once its target is gone.</summary>
        internal virtual bool Update(ref float dt)
        {
            if (target is object && !target) return true;
            if (!begun) { begun = true; begin?.Invoke(); }
            float used = Math.Min(dt, duration - elapsed);
            elapsed += used;
            dt -= used;
            // Progress here is linear in time. DOTween eases with OutQuad unless another ease is
            // set.
            apply(duration <= 0 ? 1 : elapsed / duration);
            if (elapsed < duration) return false;
            onComplete?.Invoke();
            return true;
        }
    }

    public class Tweener : Tween { }

    public class Sequence : Tween
    {
        readonly List<Tween> parts = new List<Tween>();

        public Sequence Append(Tween t)
        {
            DOTween.running.Remove(t);
            parts.Add(t);
            return this;
        }

        internal override bool Update(ref float dt)
        {
            while (parts.Count > 0)
            {
                if (!parts[0].Update(ref dt)) return false;
                parts.RemoveAt(0);
            }
            onComplete?.Invoke();
            return true;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> running = new List<Tween>();

        static DOTween()
        {
            Engine.FrameEnd += Step;
            Engine.Resetting += running.Clear;
        }

        internal static T Play<T>(T tween) where T : Tween
        {
            running.Add(tween);
            return tween;
        }

        public static Sequence Sequence() => Play(new Sequence());

        static void Step(float dt)
        {
            foreach (var t in running.ToList())
            {
                float left = dt;
                if (t.Update(ref left)) running.Remove(t);
            }
        }
    }

    public static class TweenExtensions
    {
        public static Tweener DOMove(this Transform transform, Vector3 endValue, float duration)
        {
            Vector3 from = default;
            return DOTween.Play(new Tweener
            {
                target = transform, duration = duration, begin = () => from = transform.position,
                apply = p => transform.position = from + (endValue - from) * p
            });
        }

        public static Tweener DOColor(this SpriteRenderer renderer, Color endValue, float duration)
        {
            Color from = default;
            return DOTween.Play(new Tweener
            {
                target = renderer, duration = duration, begin = () => from = renderer.color,
                apply = p => renderer.color = Color.Lerp(from, endValue, p)
            });
        }

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }
    }
}
