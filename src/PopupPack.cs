/*
 * A popup offering to unlock a pack: SetData fills the texts from Pack and stores an unlock
 * action, which OnButtonBuy runs before closing.
 */
using UnityEngine.UI;
using System;

public class PopupPack : Popup
{
    public Text title;
    public Text contentHead;
    public Text contentBody;
    public Action onBuyEvent;

    static string prefix_contentHead = "UNLOCK ";
    static string suffix_contentHead = " PACK";

    public void SetData(int packIndex)
    {
        // For a pack named forest, the title reads UNLOCK FOREST PACK.
        title.text = prefix_contentHead + Pack.GetPackName(packIndex).ToUpper() + suffix_contentHead;
        contentHead.text = "You use " + Pack.GetPackPrice(packIndex);
        contentBody.text = "to unlock <color=\"yellow\">" + Pack.GetPackName(packIndex).ToUpper() + "</color> Pack";
        this.onBuyEvent = () =>
        {
            Pack.Unlock(packIndex);
        };
    }

    public void OnButtonBuy()
    {
        if (onBuyEvent != null)
        {
            this.onBuyEvent.Invoke();
        }
        
        // Closes even when SetData was never called and no action is set.
        OnPopupClose();
    }
}
