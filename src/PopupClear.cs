/*
 * Stage-clear popup: Start turns all three stars off, then lights the first GameMain.GetRate()
 * stars one by one, 0.5 s apart, and shows the move count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupClear : Popup
{
    public UIPopupClearStar[] stars;

    public Text contentText;

    public void Start()
    {
        for (int i = 0; i < 3; ++i)
        {
            stars[i].SetStar(false);
        }
        for (int i = 0; i < GameMain.GetRate(); ++i)
        {
            // Example: rate 2 lights star 0 at once and star 1 after 0.5 s.
            StartCoroutine(ActivateStar(stars[i], i * 0.5f));
        }
        contentText.text = "You cleared in " + GameMain.CurrentMoveCount + " Moves";
    }

    IEnumerator ActivateStar(UIPopupClearStar star, float delay)
    {
        yield return new WaitForSeconds(delay);
        star.SetStar(true);
    }
}
