/*
 * Popup subclass adding no members; all behaviour comes from Popup.
 */
using UnityEngine;
using DG.Tweening;

public class PopupRating : Popup
{

}
