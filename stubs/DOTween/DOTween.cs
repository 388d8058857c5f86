// Small working replacement for DOTween (DG.Tweening): every shortcut the game calls really
// animates its target, from the value it has when the tween starts (after its delay) to the end
// value over the duration, stepped by the engine stand-in's frames. Every Ease is linear.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InCubic, OutCubic, InBack, OutBack, InFlash }
    public enum LoopType { Restart }
    public enum RotateMode { Fast, LocalAxisAdd }

    public abstract class Tween
    {
        internal UnityEngine.Object target;
        internal float delay, duration, elapsed;
        internal int loops = 1;
        internal bool started, killed;

        internal abstract void Begin();
        internal abstract void Apply(float t);
        internal virtual bool TargetGone => !(target is null) && target == null;

        /// <summary>Advances the tween; true once it has finished.</summary>
        internal bool Step(float deltaTime)
        {
            elapsed += deltaTime;
            if (elapsed < delay)
                return false;
            if (!started)
            {
                started = true;
                Begin();
            }
            float time = elapsed - delay;
            while (time >= duration && loops != 1)
            {
                if (duration <= 0)
                    return false;
                Apply(1f);
                Rewind();
                time -= duration;
                elapsed -= duration;
                if (loops > 1)
                    loops--;
            }
            Apply(duration <= 0 ? 1f : Math.Min(time / duration, 1f));
            return time >= duration;
        }

        internal virtual void Rewind() => Apply(0f);

        public void Kill(bool complete = false)
        {
            if (complete && !killed)
            {
                if (!started)
                    Begin();
                Apply(1f);
            }
            killed = true;
        }
    }

    public class Tweener : Tween
    {
        internal Action begin;
        internal Action<float> apply;
        internal override void Begin() => begin();
        internal override void Apply(float t) => apply(t);
    }

    public sealed class Sequence : Tween
    {
        readonly List<Tween> parts = new List<Tween>();
        float interval;

        internal override bool TargetGone => parts.Any(p => p.TargetGone);

        public Sequence Append(Tween tween)
        {
            DOTween.tweens.Remove(tween);
            parts.Add(tween);
            duration = interval + parts.Sum(p => p.delay + p.duration);
            return this;
        }

        public Sequence PrependInterval(float interval)
        {
            this.interval += interval;
            duration += interval;
            return this;
        }

        internal override void Begin() { }

        /// <summary>Runs the parts in turn: each starts when the ones before it have finished.</summary>
        internal override void Apply(float t)
        {
            float position = t * duration, start = interval;
            foreach (Tween part in parts)
            {
                if (position >= start + part.delay)
                {
                    if (!part.started)
                    {
                        part.started = true;
                        part.Begin();
                    }
                    part.Apply(part.duration <= 0 ? 1f : Math.Min((position - start - part.delay) / part.duration, 1f));
                }
                start += part.delay + part.duration;
            }
        }

        /// <summary>A restarted loop puts every started part back to its start values.</summary>
        internal override void Rewind()
        {
            for (int i = parts.Count - 1; i >= 0; i--)
            {
                if (parts[i].started)
                    parts[i].Apply(0f);
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        public static Sequence Sequence()
        {
            var sequence = new Sequence();
            tweens.Add(sequence);
            return sequence;
        }

        internal static Tweener To<T>(UnityEngine.Object target, Func<T> getter, Action<T> setter, T end, float duration, Func<T, T, float, T> lerp)
        {
            T from = default;
            var tweener = new Tweener { target = target, duration = duration };
            tweener.begin = () => from = getter();
            tweener.apply = t => setter(lerp(from, end, t));
            tweens.Add(tweener);
            return tweener;
        }

        internal static Tweener To(UnityEngine.Object target, Func<float> getter, Action<float> setter, float end, float duration) =>
            To(target, getter, setter, end, duration, (a, b, t) => a + (b - a) * t);

        internal static void Update(float deltaTime)
        {
            foreach (Tween tween in tweens.ToArray())
            {
                if (tween.killed || tween.TargetGone || tween.Step(deltaTime))
                    tweens.Remove(tween);
            }
        }

        internal static int Kill(object target, bool complete)
        {
            Tween[] killed = tweens.Where(t => ReferenceEquals(t.target, target)).ToArray();
            foreach (Tween tween in killed)
            {
                tween.Kill(complete);
                tweens.Remove(tween);
            }
            return killed.Length;
        }

        internal static void KillAll() => tweens.Clear();
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween => t;

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        /// <summary>-1 repeats until killed.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        static Vector3 V(Vector3 a, Vector3 b, float t) => Vector3.LerpUnclamped(a, b, t);
        static Color C(Color a, Color b, float t) => Color.LerpUnclamped(a, b, t);
        static float DeltaAngle(float from, float to) => ((to - from) % 360f + 540f) % 360f - 180f;

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

        public static Tweener DOLocalMove(this Transform t, Vector3 end, float duration) =>
            DOTween.To(t, () => t.localPosition, v => t.localPosition = v, end, duration, V);

        public static Tweener DOLocalMoveY(this Transform t, float end, float duration) =>
            DOTween.To(t, () => t.localPosition.y, y => t.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z), end, duration);

        public static Tweener DOScale(this Transform t, Vector3 end, float duration) =>
            DOTween.To(t, () => t.localScale, v => t.localScale = v, end, duration, V);

        public static Tweener DOScale(this Transform t, float end, float duration) => t.DOScale(Vector3.one * end, duration);

        /// <summary>Turns the shortest way from the current angles to the end angles.</summary>
        public static Tweener DOLocalRotate(this Transform t, Vector3 end, float duration) =>
            DOTween.To(t, () => t.localRotation.eulerAngles, v => t.localRotation = Quaternion.Euler(v), end, duration,
                (a, b, k) => a + new Vector3(DeltaAngle(a.x, b.x), DeltaAngle(a.y, b.y), DeltaAngle(a.z, b.z)) * k);

        /// <summary>LocalAxisAdd adds the angles to the start rotation about its own axes.</summary>
        public static Tweener DORotate(this Transform t, Vector3 end, float duration, RotateMode mode = RotateMode.Fast)
        {
            // Any mode other than LocalAxisAdd is handed to DOLocalRotate, so the local rotation
            // is tweened. DOTween's own DORotate tweens the world rotation.
            if (mode != RotateMode.LocalAxisAdd)
                return t.DOLocalRotate(end, duration);
            Quaternion from = Quaternion.identity;
            var tweener = DOTween.To(t, () => 0f, k => t.localRotation = from * Quaternion.Euler(end * k), 1f, duration);
            tweener.begin += () => from = t.localRotation;
            return tweener;
        }

        public static Tweener DOColor(this Graphic g, Color end, float duration) =>
            DOTween.To(g, () => g.color, c => g.color = c, end, duration, C);

        public static Tweener DOFade(this Graphic g, float end, float duration) =>
            DOTween.To(g, () => g.color.a, a => g.color = new Color(g.color.r, g.color.g, g.color.b, a), end, duration);

        public static Tweener DOFade(this SpriteRenderer s, float end, float duration) =>
            DOTween.To(s, () => s.color.a, a => s.color = new Color(s.color.r, s.color.g, s.color.b, a), end, duration);

        public static Tweener DOFade(this CanvasGroup g, float end, float duration) =>
            DOTween.To(g, () => g.alpha, a => g.alpha = a, end, duration);
    }
}
