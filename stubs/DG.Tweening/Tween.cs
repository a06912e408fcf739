// Replacement for DOTween: the timing shared by tweens and sequences, in the engine's frame time.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal UnityEngine.Object target;
        internal float delay;
        internal float duration;
        internal float elapsed;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal bool begun;
        internal bool completed;

        protected Tween()
        {
            DOTween.Add(this);
        }

        /// <summary>
        /// Moves time on and returns what is left over once the tween has completed; a tween whose
        /// target was destroyed stops.
        /// </summary>
        internal virtual float Advance(float deltaTime)
        {
            if (completed) return deltaTime;
            if (!ReferenceEquals(target, null) && target == null)
            {
                completed = true;
                return 0;
            }
            elapsed += deltaTime;
            if (elapsed < delay) return 0;
            if (!begun)
            {
                begun = true;
                Begin();
            }
            float t = duration <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / duration);
            Apply(t >= 1 ? 1 : Evaluate(ease, t));
            if (t < 1) return 0;
            Complete();
            return elapsed - delay - duration;
        }

        protected void Complete()
        {
            completed = true;
            onComplete?.Invoke();
        }

        internal virtual void Begin()
        {
        }

        internal virtual void Apply(float k)
        {
        }

        /// <summary>
        /// Only three eases are modelled here, whereas DOTween has many more. Its OutBack overshoot
        /// can be set through SetEase, while here it stays fixed at 1.70158.
        /// </summary>
        private static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.OutCirc:
                    return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
                case Ease.OutBack:
                    const float c1 = 1.70158f;
                    return 1 + (c1 + 1) * (t - 1) * (t - 1) * (t - 1) + c1 * (t - 1) * (t - 1);
                default:
                    return 1 - (1 - t) * (1 - t);
            }
        }
    }
}
