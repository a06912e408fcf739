/*
 * Fades its dot to alpha 0.7 when active or 0.3 when not, over one second with DOTween.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIPageIndicator : MonoBehaviour
{
    [SerializeField] private Image indicatorImage;

    public void SetActive(bool active)
    {
        indicatorImage.DOFade(((active)?0.7f:0.3f),1);
    }
}
