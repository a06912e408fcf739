// Replacement for DOTween: creates tweens and runs them on a hidden updater in the engine's frames.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> active = new List<Tween>();
        private static TweenRunner runner;

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            new Tweener(null, () => new Vector3(getter(), 0, 0), v => setter(v.x), new Vector3(endValue, 0, 0), duration);

        public static Sequence Sequence() => new Sequence();

        /// <summary>
        /// A new updater after an engine restart drops the tweens of the old run.
        /// </summary>
        internal static void Add(Tween tween)
        {
            if (runner == null)
            {
                active.Clear();
                runner = new GameObject("[DOTween]") { hideFlags = HideFlags.HideAndDontSave }.AddComponent<TweenRunner>();
            }
            active.Add(tween);
        }

        internal static void Remove(Tween tween) => active.Remove(tween);

        internal static void Update(float deltaTime)
        {
            foreach (var tween in active.ToArray())
            {
                tween.Advance(deltaTime);
                if (tween.completed) active.Remove(tween);
            }
        }
    }
}
