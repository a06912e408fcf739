// Replacement for DOTween: tweens on a transform's scale and an image's alpha.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// Only a Vector3 end scale is taken here, whereas DOTween also has a float overload.
        /// </summary>
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(target, () => target.localScale, v => target.localScale = v, endValue, duration);

        public static Tweener DOFade(this Image target, float endValue, float duration) =>
            new Tweener(target, () => new Vector3(target.color.a, 0, 0), v =>
            {
                var c = target.color;
                c.a = v.x;
                target.color = c;
            }, new Vector3(endValue, 0, 0), duration);
    }
}
