/*
 * Full-screen backdrop behind popups: SetBackBlock copies a popup's colorBackBlock onto its Image,
 * and any pointer click on it calls PopupManager.CloseByBackBlock.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BackBlocking : MonoSingleton<BackBlocking>
    , IPointerClickHandler
{
    private Image image;

    public override void Awake()
    {
        base.Awake();
        // SetBackBlock relies on an Image on this same GameObject.
        image = GetComponent<Image>();
    }

    public void SetBackBlock(Popup popup)
    {
        image.color = popup.colorBackBlock;
    }

    public void OnClickBackBlock()
    {
        PopupManager.Instance.CloseByBackBlock();
    }

    public void OnPointerClick(PointerEventData pointerEventData)
    {
        OnClickBackBlock();
    }
}
