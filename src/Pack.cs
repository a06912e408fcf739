/// <summary>
/// Static helpers for packs, all indexed by position in the pack info table. A pack's price, name
/// and description key come from its table row. A pack counts as unlockable when the player's coins
/// are at least its price. Unlock deducts the price without checking the balance, records the pack
/// as owned, and dispatches LOBBY_PACK only while the lobby is selecting packs.
/// </summary>
public class Pack
{
    public static bool IsPackUnlockAble(int packIndex)
    {
        return MonoSingleton<PlayerDataManager>.Instance.Coin >= GetPackPrice(packIndex);
    }
    public static int GetPackPrice(int packIndex)
    {
        return GameOption.packInfoTable.dataArray[packIndex].Price;
    }
    public static string GetPackDiscription(int packIndex)
    {
        return Localizing.GetTextByKey("PACK_DISC_" + GameOption.packInfoTable.dataArray[packIndex].Id);
    }
    public static string GetPackName(int packIndex)
    {
        return GameOption.packInfoTable.dataArray[packIndex].Temp;
    }

    public static void Unlock(int packIndex)
    {
        MonoSingleton<PlayerDataManager>.Instance.AddCoin(GetPackPrice(packIndex) * -1);
        MonoSingleton<PlayerDataManager>.Instance.AddPackData(packIndex);

        if (SceneLobby.State == SceneLobby.STATE.SELECT_PACK)
        {
            MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.LOBBY_PACK, null, null);
        }
    }
}
