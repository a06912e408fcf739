// Replacement for DOTween: plays its tweens one after another.
using System.Collections.Generic;

namespace DG.Tweening
{
    /// <summary>
    /// Tweens here only run in order, whereas DOTween's sequences can also join and insert them.
    /// </summary>
    public class Sequence : Tween
    {
        internal readonly List<Tween> items = new List<Tween>();
        private int index;

        internal override float Advance(float deltaTime)
        {
            if (completed) return deltaTime;
            elapsed += deltaTime;
            if (elapsed < delay) return 0;
            float left = begun ? deltaTime : elapsed - delay;
            begun = true;
            while (index < items.Count)
            {
                left = items[index].Advance(left);
                if (!items[index].completed) return 0;
                index++;
            }
            Complete();
            return left;
        }
    }
}
