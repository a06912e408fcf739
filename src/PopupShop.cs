/*
 * Popup subclass adding nothing; its behaviour is inherited from Popup.
 */
using UnityEngine;

public class PopupShop : Popup
{
    
}
