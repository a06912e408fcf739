/*
 * A popup whose only addition is setting its description text.
 */
using UnityEngine.UI;
using UnityEngine;

public class PopupNotice : Popup 
{  
    [SerializeField] Text textDesc = null;
    public void SetNoticeDesc(string desc) 
    {
        textDesc.text = desc;
    }
}
