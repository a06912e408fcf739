/// <summary>
/// PopupList finds a popup prefab by the member's name.
/// </summary>
public enum PopupType
{
    PopupNone,
    PopupShop,
    PopupThemes,
    PopupVIP,
    PopupAsk,
    PopupSettings,
    PopupPack,
    PopupNotice,
    PopupClear,
}
