// Replacement for DOTween: the hidden behaviour that moves every tween on, once a frame after Update.
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    internal class TweenRunner : MonoBehaviour
    {
        private void Awake() => StartCoroutine(Run());

        private IEnumerator Run()
        {
            while (true)
            {
                yield return null;
                DOTween.Update(Time.deltaTime);
            }
        }
    }
}
