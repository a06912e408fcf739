/*
 * Base for popups: its public fields are settings for the backdrop, sounds, tweening and closing,
 * some read elsewhere, such as colorBackBlock by BackBlocking. PlayOpenAnimation calls
 * OnOpenAnimationStart, then runs the scale tween and calls OnOpenAnimationEnd when it completes,
 * or calls it at once when isTweening is off. OnPopupClose asks PopupManager to close before
 * invoking closeEvent.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class Popup : MonoBehaviour
{
    [Header("Tween")]
    public bool isTweening = true;
    [HideInInspector]
    public PopupType type;

    [Header("BackBlock")]
    public bool useBackBlockClose = true;

    public bool isBlurBackBlock = true;

    /// <summary>
    /// Black at alpha 200/255, about 0.78.
    /// </summary>
    public Color colorBackBlock = new Color(0, 0, 0, 200 / 255f);
    
    [Header("Sound")]
    public bool isPlayOpenSound = true;

    public bool isPlayCloseSound = true;

    public bool canBackButtonClose = true;
    
    [HideInInspector]
    public Action closeEvent;

    [Header("Extra")]
    public bool canOverlapPopup;

    protected virtual void OnOpenAnimationStart()
    {

    }

    protected virtual void OnOpenAnimationEnd()
    {

    }

    protected virtual Tweener OpenAnitaion()
    {
        // From() makes the popup grow from zero to its current scale over 0.2 s, after a 0.1 s
        // delay, overshooting slightly with OutBack.
        return transform.DOScale(Vector3.zero, 0.2f)
            .From()
            .SetEase(Ease.OutBack)
            .SetDelay(0.1f);
    }

    public void PlayOpenAnimation()
    {
        OnOpenAnimationStart();

        if (isTweening)
            OpenAnitaion().OnComplete(OnOpenAnimationEnd);
        else
            OnOpenAnimationEnd();
    }

    public virtual void SetCurrencyLayer()
    {
    }

    public virtual void OnPopupShow()
    {
        SetCurrencyLayer();
    }

    public virtual void OnPopupClose()
    {
        PopupManager.Instance.Close();

        if (closeEvent != null)
        {
            closeEvent();
        }
    }

    public virtual void PlayOpenSound()
    {
        SoundManager.Instance.PlaySFX("sfx_button");
    }

    public virtual void PlayCloseSound()
    {
        SoundManager.Instance.PlaySFX("sfx_button");
    }
}
