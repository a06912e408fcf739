// Replacement for DOTween: moves one value from where it is to an end value.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public class Tweener : Tween
    {
        private readonly Func<Vector3> getter;
        private readonly Action<Vector3> setter;
        private Vector3 from;
        private Vector3 to;
        private bool isFrom;

        internal Tweener(UnityEngine.Object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 end, float duration)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            to = end;
            this.duration = duration;
        }

        /// <summary>
        /// Jumps to the given value now and plays back to the current one.
        /// </summary>
        internal void SetFrom()
        {
            isFrom = true;
            from = to;
            to = getter();
            setter(from);
        }

        internal override void Begin()
        {
            if (!isFrom) from = getter();
        }

        internal override void Apply(float k) => setter(from + (to - from) * k);
    }
}
