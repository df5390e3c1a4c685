// Stand-in for the DOTween library: each tween moves its value from where it was to the end value
// over its duration on the engine's frame loop (scaled time, or unscaled after SetUpdate(true)),
// then calls its OnComplete.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only these four eases exist here; DOTween's Ease holds many more, such as sine, elastic and
    /// bounce curves.
    /// </summary>
    public enum Ease
    {
        Linear,
        InQuad,
        OutQuad,
        InCubic,
    }

    public class Tweener
    {
        private readonly Action<float> _apply;
        private readonly float _duration;
        private float _elapsed;
        private Ease _ease = Ease.OutQuad;
        private bool _unscaled;
        private bool _killed;
        private TweenCallback _onUpdate;
        private TweenCallback _onComplete;

        internal Tweener(Action<float> apply, float duration)
        {
            _apply = apply;
            _duration = duration;
            DOTween.Add(this);
        }

        public Tweener SetEase(Ease ease)
        {
            _ease = ease;
            return this;
        }

        /// <summary>True: the tween runs on unscaled time.</summary>
        public Tweener SetUpdate(bool isIndependentUpdate)
        {
            _unscaled = isIndependentUpdate;
            return this;
        }

        public Tweener OnUpdate(TweenCallback action)
        {
            _onUpdate = action;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            _onComplete = action;
            return this;
        }

        internal void MarkKilled()
        {
            _killed = true;
        }

        /// <summary>One frame's step; false once the tween is over.</summary>
        internal bool Step()
        {
            if (_killed)
            {
                return false;
            }
            _elapsed += _unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            float t = _duration <= 0f ? 1f : Math.Min(_elapsed / _duration, 1f);
            switch (_ease)
            {
                case Ease.InQuad: _apply(t * t); break;
                case Ease.OutQuad: _apply(t * (2f - t)); break;
                case Ease.InCubic: _apply(t * t * t); break;
                default: _apply(t); break;
            }
            if (_onUpdate != null)
            {
                _onUpdate();
            }
            if (t < 1f)
            {
                return true;
            }
            _killed = true;
            if (_onComplete != null)
            {
                _onComplete();
            }
            return false;
        }
    }

    public static class DOTween
    {
        private static readonly List<Tweener> Tweens = new List<Tweener>();

        static DOTween()
        {
            FrameLoop.Tick += Update;
            EngineHost.Resetting += KillAll;
        }

        internal static void Add(Tweener tweener)
        {
            FrameLoop.Ensure();
            Tweens.Add(tweener);
        }

        private static void Update()
        {
            foreach (Tweener tweener in Tweens.ToArray())
            {
                bool running;
                try
                {
                    running = tweener.Step();
                }
                catch (Exception e)
                {
                    // As the library does, a tween whose target fails is dropped.
                    Debug.LogWarning("DOTween: tween killed: " + e.Message);
                    running = false;
                }
                if (!running)
                {
                    Tweens.Remove(tweener);
                }
            }
        }

        public static void KillAll()
        {
            Tweens.Clear();
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            // The start value is read when the tween is made, for this and each overload below;
            // DOTween reads it when the tween starts, on its first update, so a change to the
            // value in between is lost here.
            float from = getter();
            return new Tweener(t => setter(from + (endValue - from) * t), duration);
        }

        public static Tweener To(DOGetter<double> getter, DOSetter<double> setter, double endValue, float duration)
        {
            double from = getter();
            return new Tweener(t => setter(from + (endValue - from) * t), duration);
        }

        public static Tweener To(DOGetter<long> getter, DOSetter<long> setter, long endValue, float duration)
        {
            long from = getter();
            return new Tweener(t => setter(from + (long)Math.Round((endValue - from) * (double)t)), duration);
        }

        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            Vector2 from = getter();
            return new Tweener(t => setter(from + (endValue - from) * t), duration);
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            Vector3 from = getter();
            return new Tweener(t => setter(from + (endValue - from) * t), duration);
        }

        internal static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            Color from = getter();
            return new Tweener(t => setter(new Color(from.r + (endValue.r - from.r) * t, from.g + (endValue.g - from.g) * t,
                from.b + (endValue.b - from.b) * t, from.a + (endValue.a - from.a) * t)), duration);
        }
    }

    /// <summary>The library's controls on a tween, as extensions: on no tween (null) they do nothing.</summary>
    public static class TweenExtensions
    {
        /// <summary>
        /// There is no complete flag here: the tween stops changing its value and is dropped on the
        /// next frame's update, without OnComplete, whereas DOTween's Kill(true) first completes
        /// the tween.
        /// </summary>
        public static void Kill(this Tweener t)
        {
            if (t != null)
            {
                t.MarkKilled();
            }
        }
    }

    /// <summary>The library's shortcuts on engine objects.</summary>
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(() => target.position, v => target.position = v, endValue, duration);
        }

        /// <summary>snapping: the value moves by whole units.</summary>
        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.position.x, x => target.position = new Vector3(Snap(x, snapping), target.position.y, target.position.z), endValue, duration);
        }

        /// <summary>
        /// snapping has no default here, unlike DOTween, where it is optional and false.
        /// </summary>
        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping)
        {
            return DOTween.To(() => target.position.y, y => target.position = new Vector3(target.position.x, Snap(y, snapping), target.position.z), endValue, duration);
        }

        private static float Snap(float value, bool snapping)
        {
            return snapping ? (float)Math.Round(value) : value;
        }

        public static Tweener DOMoveZ(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => target.position.z, z => target.position = new Vector3(target.position.x, target.position.y, z), endValue, duration);
        }

        /// <summary>Each angle turns the shorter way round.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.eulerAngles;
            Vector3 turn = new Vector3(Turn(from.x, endValue.x), Turn(from.y, endValue.y), Turn(from.z, endValue.z));
            return DOTween.To(() => from, v => target.eulerAngles = v, from + turn, duration);
        }

        private static float Turn(float from, float to)
        {
            float turn = (to - from) % 360f;
            return turn > 180f ? turn - 360f : turn < -180f ? turn + 360f : turn;
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => target.localScale, v => target.localScale = v, new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOColor(this Material target, Color endValue, string property, float duration)
        {
            return DOTween.To(() => target.GetColor(property), c => target.SetColor(property, c), endValue, duration);
        }
    }
}
