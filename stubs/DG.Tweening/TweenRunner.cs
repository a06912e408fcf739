// Replacement for DOTween: the hidden behaviour whose Update moves every tween on.
using UnityEngine;

namespace DG.Tweening
{
    internal class TweenRunner : MonoBehaviour
    {
        private void Update() => DOTween.Update(Time.deltaTime);
    }
}
