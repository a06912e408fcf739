// Replacement for DOTween: the chained settings of a tween.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static Tweener From(this Tweener t)
        {
            t.SetFrom();
            return t;
        }

        /// <summary>
        /// The tween now runs inside the sequence, after the ones appended before it.
        /// </summary>
        public static Sequence Append(this Sequence s, Tween t)
        {
            DOTween.Remove(t);
            s.items.Add(t);
            return s;
        }
    }
}
