/*
 * Top bar that dispatches LOBBY_BACK from its back button and hides or shows its own GameObject on
 * HIDE_TOP_UI and SHOW_TOP_UI.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TopUI : MonoBehaviour
{
    public void OnBackButton()
    {
        EventManager.Instance.DispatchEvent(EVENT_TYPE.LOBBY_BACK, this);
    }

    protected void Awake()
    {
        // Registered in Awake instead of OnEnable, so a hidden bar still hears SHOW_TOP_UI and can
        // reactivate itself.
        EventManager.Instance.On(EVENT_TYPE.HIDE_TOP_UI, OnHide);
        EventManager.Instance.On(EVENT_TYPE.SHOW_TOP_UI, OnShow);
    }

    protected void OnDestroy()
    {
        EventManager.Instance.Off(EVENT_TYPE.HIDE_TOP_UI, OnHide);
        EventManager.Instance.Off(EVENT_TYPE.SHOW_TOP_UI, OnShow);
    }

    void OnShow(EVENT_TYPE e, Component s, object p)
    {
        gameObject.SetActive(true);
    }

    void OnHide(EVENT_TYPE e, Component s, object p)
    {
        gameObject.SetActive(false);
    }
}
