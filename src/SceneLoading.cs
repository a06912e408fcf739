/*
 * Coroutines play the start and end animations of a loading overlay chosen by LoadingType, each
 * finishing only after the animation's length has passed.
 */
using System.Collections;
using UnityEngine;

public class SceneLoading : MonoBehaviour
{
    [SerializeField] private Animator[] loadingAnimation;

    public IEnumerator LoadingStart(LoadingType type)
    {
        if (type == LoadingType.None)
        {
            yield break;
        }

        // The enum's integer value indexes loadingAnimation; None returns at once.
        var loadingAnimator = loadingAnimation[(int) type];
        loadingAnimator.gameObject.SetActive(true);
        loadingAnimator.Play("LoadingStart");

        // Waits until the end of the frame, so the state length is read after Play was issued.
        yield return new WaitForEndOfFrame();

        yield return new WaitForSeconds(loadingAnimator.GetCurrentAnimatorStateInfo(0).length);
    }

    public IEnumerator LoadingEnd(LoadingType type)
    {
        if (type == LoadingType.None)
        {
            yield break;
        }

        var loadingAnimator = loadingAnimation[(int) type];
        loadingAnimator.Play("LoadingEnd");

        yield return new WaitForEndOfFrame();

        yield return new WaitForSeconds(loadingAnimator.GetCurrentAnimatorStateInfo(0).length);

        loadingAnimator.gameObject.SetActive(false);
    }
}
