/*
 * Button handlers for the lobby's main screen: five open popups by PopupType through PopupManager.
 * Game start dispatches LOBBY_PACK, which SceneLobby turns into the pack-selection screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILobbyMain : MonoBehaviour
{

    public void OnShopButtonEvent()
    {
        PopupManager.Instance.Open(PopupType.PopupShop);
    }

    public void OnThemeButtonEvent()
    {
        PopupManager.Instance.Open(PopupType.PopupThemes);
    }

    public void OnVIPButtonEvent()
    {
        PopupManager.Instance.Open(PopupType.PopupVIP);
    }

    /// <summary>
    /// The remove-ads button opens the generic PopupAsk.
    /// </summary>
    public void OnRemoveADButtonEvent()
    {
        PopupManager.Instance.Open(PopupType.PopupAsk);
    }

    public void OnSettingButtonEvent()
    {
        PopupManager.Instance.Open(PopupType.PopupSettings);
    }

    public void OnGameStartButtonEvent()
    {
        EventManager.Instance.DispatchEvent(EVENT_TYPE.LOBBY_PACK);
    }
}
