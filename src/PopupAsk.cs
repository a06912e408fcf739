/*
 * Yes/no question popup: SetAskSetting stores the text and both callbacks, and each choice closes
 * the popup through OnPopupClose before running its callback, skipping a null one.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PopupAsk : Popup
{
    private Action yesAction;

    private Action noAction;

    [SerializeField] private Text textDesc;

    public void SetAskSetting(string desc, Action yesAction = null, Action noAction = null)
    {
        // Omitted callbacks become null, replacing any earlier ones.
        this.yesAction = yesAction;
        this.noAction = noAction;
        textDesc.text = desc;
    }

    public void SelectYes()
    {
        OnPopupClose();
        if (yesAction != null)
        {
            yesAction();
        } 
    }

    public void SelectNo()
    {
        OnPopupClose();
        if (noAction != null)
        {
            noAction();
        }
    }
}
