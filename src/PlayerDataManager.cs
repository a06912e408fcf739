/*
 * Holds the player's progress, currency, purchases and options, and persists them in PlayerPrefs.
 * Start builds the default color set, then loads pay info, sound and haptic options, the last
 * login time and, last, the encrypted level, pack and coin data. Level records stay null until
 * that last step, so level lookups before Start fail. SavePlayerData writes options as
 * "true"/"false" strings and everything else encrypted with one key, and it also runs on quit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class PlayerDataManager : MonoSingleton<PlayerDataManager>
{
    readonly string
        KEY_OPTION_SOUND_BGM = "sound_bgm",
        KEY_OPTION_HAPTIC = "haptic",
        KEY_OPTION_SOUND_EFFECT = "sound_sfx",

        KEY_PACK_DATA = "key_pack_data",
        KEY_PACK_DATA_PREMIUM = "key_pack_p_data",
        KEY_LEVEL_DATA = "key_level_data",
        KEY_COIN = "key_coin";

    #region 연속 로그인 데이터
    int currentLevel;
    public bool IsFirstAppInstall = true;
    #endregion

    #region 스테이지 데이터
    List<LevelData> levelDatas;

    int coin;

    List<int> packData = new List<int>();
    List<int> premiumPackData = new List<int>();

	public int PayCount = 0;
	public float PayTotalDollar = 0.0f;
	public int LastPayUnixTimeStamp = 0;

	#endregion


	public ColorSet CurrentColorSet { get; set; }

    public int CurrentLevel { get => currentLevel; private set => currentLevel = value; }

    public bool IsOnHaptic { get; set; }
    public bool IsOnSoundEffect { get; set; }
    public bool IsOnSoundBGM { get; set; }
    public bool IsAdRemoved { get; private set; }
    public bool IsNewMember { get; private set; }

    public List<LevelData> LevelDatas { get => levelDatas; }
    /// <summary>
    /// Every change through this setter, AddCoin included, raises UPDATE_CURRENCY_UI with this
    /// manager as sender. LoadPlayerData writes the field directly and raises nothing.
    /// </summary>
    public int Coin { get => coin; private set { coin = value; if (MonoSingleton<EventManager>.Instance != null)MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.UPDATE_CURRENCY_UI, this); } }

    public Color GetColor(int colorIndex) { return CurrentColorSet.GetColor(colorIndex); }

    public bool IsPackAvailable(int packIndex) { return packData.Contains(packIndex); }
    public bool IsPremiumPack(int packIndex) { return premiumPackData.Contains(packIndex); }

    public void AddPackData(int packIndex) { packData.Add(packIndex); }
    public void AddPremiumPackData(int packIndex) { premiumPackData.Add(packIndex); }

    /// <summary>
    /// Stores a level result and returns the rate gained. An existing record for the same pack and
    /// level is passed with the new one to CompareData, and the return is the rate increase clamped
    /// to 0..3: old 1 and new 3 give 2, while old 3 and new 1 give 0. A first record is added as
    /// is, and its full rate is returned.
    /// </summary>
    public int SetLevelData(LevelData newLevelData)
    {
        LevelData levelData = levelDatas.Find(x => x.packIndex == newLevelData.packIndex && x.levelIndex == newLevelData.levelIndex);

        if (levelData != null)
        {
            int delta = Mathf.Clamp(newLevelData.rate - levelData.rate, 0, 3);
            levelData.CompareData(levelData, newLevelData);
            return delta;
        }
        else
        {
            levelDatas.Add(newLevelData);
            return newLevelData.rate;
        }
    }

    /// <summary>
    /// Returns null when the pack and level have no record; GameDataLoader.IsNextAvailable needs a
    /// non-null result here before it offers the next level.
    /// </summary>
    public LevelData GetLevelData(int packIndex, int levelIndex)
    {
        LevelData data = levelDatas.Find(x => x.packIndex == packIndex && x.levelIndex == levelIndex);

        return data;
    }

    /// <summary>
    /// Adds up the rate of every stored record for the pack; a pack with no records sums to 0.
    /// </summary>
    public int GetLevelRateSum(int packIndex)
    {
        List<LevelData> list = levelDatas.FindAll(x => x.packIndex == packIndex);

        int sum = 0;

        foreach(LevelData l in list)
        {
            sum += l.rate;
        }

        return sum;
    }

    public void AddCoin(int amount)
    {
        Coin = Coin + amount;
    }

    public bool IsPayUser() { return PayCount > 0; }

    public void SavePayInfo()
    {
        PlayerPrefs.SetInt("P_Count", PayCount);
        PlayerPrefs.SetFloat("P_Total", PayTotalDollar);
        PlayerPrefs.SetInt("P_Date", LastPayUnixTimeStamp);
    }

    public void LoadPayInfo()
    {
        PayCount = PlayerPrefs.GetInt("P_Count", 0);
        PayTotalDollar = PlayerPrefs.GetFloat("P_Total", 0.0f);
        LastPayUnixTimeStamp = PlayerPrefs.GetInt("P_Date", 0);
    }

    #region DeviceID
    private static string deviceID = string.Empty;
    private static string cryptionKey = "YOUR_ENCRYPTION_KEY";
    private static readonly string KEY_DEVICE_ID = "Device";

    /// <summary>
    /// Resolves once per process: first the static cache, then the stored value, then the
    /// platform's device identifier, which is saved so later runs reuse it.
    /// </summary>
    public static string GetDeviceID()
    {
        if (string.IsNullOrEmpty(deviceID))
        {
            deviceID = PlayerPrefs.GetString(KEY_DEVICE_ID, string.Empty);
        }
        if (string.IsNullOrEmpty(deviceID))
        {
            deviceID = SystemInfo.deviceUniqueIdentifier;
            PlayerPrefs.SetString(KEY_DEVICE_ID, deviceID);
        }
        return deviceID;
    }
    #endregion

    #region Option

    private void LoadOptionSound()
    {
        // Any stored value other than "false", and a missing key, reads as on.
        IsOnSoundBGM = PlayerPrefs.GetString(KEY_OPTION_SOUND_BGM, "true") == "false" ? false : true;
        IsOnHaptic = PlayerPrefs.GetString(KEY_OPTION_HAPTIC, "true") == "false" ? false : true;
        IsOnSoundEffect = PlayerPrefs.GetString(KEY_OPTION_SOUND_EFFECT, "true") == "false" ? false : true;
    }

    #endregion

    #region 연속로그인용 마지막로그인시간 데이터 초기화
    DateTime lastLoginDateTime;

    #endregion

    /// <summary>
    /// An empty stored value marks a first install and takes the current time as the last login;
    /// otherwise the stored text is parsed. Either way, the current time is then written back and
    /// saved at once.
    /// </summary>
    private void LoadLastLoginDateTime()
    {
        string testValue = PlayerPrefs.GetString("LastLoginDateTime", "");

        if (testValue == "") // 처음 설치한 사용자
        {
            IsFirstAppInstall = true;
            lastLoginDateTime = System.DateTime.Now;
        }
        else // 원래 쓰던 사용자
        {
            IsFirstAppInstall = false;
            // The round-trip form written below parses in any culture; older values parse in the
            // culture that wrote them.
            lastLoginDateTime = Convert.ToDateTime(testValue);
        }

        // 로그인 한 시간 저장하기
        PlayerPrefs.SetString("LastLoginDateTime", System.DateTime.Now.ToString("o"));
        PlayerPrefs.Save();
    }

    #region 저장 / 로드

    public void SavePlayerData()
    {
        // save Option
        PlayerPrefs.SetString(this.KEY_OPTION_SOUND_BGM, (this.IsOnSoundBGM ? "true" : "false"));
        PlayerPrefs.SetString(this.KEY_OPTION_SOUND_EFFECT, (this.IsOnSoundEffect ? "true" : "false"));
        PlayerPrefs.SetString(this.KEY_OPTION_HAPTIC, (this.IsOnHaptic ? "true" : "false"));
        PlayerPrefs.SetString(KEY_LEVEL_DATA, Utility.Encrypt(LevelDataToJson(), cryptionKey));
        PlayerPrefs.SetString(KEY_PACK_DATA, Utility.Encrypt(Utility.ListToString(packData), cryptionKey));
        PlayerPrefs.SetString(KEY_PACK_DATA_PREMIUM, Utility.Encrypt(Utility.ListToString(premiumPackData), cryptionKey));
        PlayerPrefs.SetString(KEY_COIN, Utility.Encrypt(coin.ToString(), cryptionKey));
    }

    public void LoadPlayerData()
    {
        // A plain number is taken as the coin count directly; anything else is decrypted and then
        // parsed, so text that fails both throws.
        string coinString = PlayerPrefs.GetString(KEY_COIN, "0");
        if (!int.TryParse(coinString, out coin))
            coin = int.Parse(Utility.Decrypt(coinString, cryptionKey));

        // The helper receives the pref key and a fallback list: {0} for owned packs and an empty
        // list for premium packs.
        packData = Utility.DecryptStringToIntList(KEY_PACK_DATA, cryptionKey, new List<int> { 0 });
        premiumPackData = Utility.DecryptStringToIntList(KEY_PACK_DATA_PREMIUM, cryptionKey, new List<int> { });

        string jsonString = PlayerPrefs.GetString(KEY_LEVEL_DATA);
        if (jsonString != "")
            jsonString = Utility.Decrypt(jsonString, cryptionKey);

        // Stored text is decrypted only when it is not empty; an empty string yields an empty
        // record list.
        levelDatas = ParseLevelData(jsonString);
    }

    private void OnApplicationQuit()
    {
        // Any exception from saving is caught and dropped, so quitting is not interrupted.
        try
        {
            SavePlayerData();
        }
        catch
        {
        }
    }

    #endregion

    #region Parsing

    /// <summary>
    /// Wraps the records as {"levelData": [...]}, the shape ParseLevelData reads back.
    /// </summary>
    private string LevelDataToJson()
    {
        Dictionary<string, object> dict = new Dictionary<string, object>();

        List<Dictionary<string, object>> listLevelData = new List<Dictionary<string, object>>();

        for(int i = 0; i < levelDatas.Count; i++)
        {
            listLevelData.Add(levelDatas[i].ToJson());
        }

        dict["levelData"] = listLevelData;

        return ZaldaTix.Utilities.ConvertToJsonString(dict, false);

    }

    public static List<LevelData> ParseLevelData(string jsonString)
    {
        if (string.IsNullOrEmpty(jsonString) == true)
        {
            print("data is empty");
            return new List<LevelData>();
        }

        List<LevelData> levelDataList = new List<LevelData>();

        // Expects a "levelData" array at the root and builds one LevelData per element.
        JSONArray levelDataArray = JSON.Parse(jsonString)["levelData"].AsArray;

        for (int i = 0; i < levelDataArray.Count; i++)
        {
            LevelData levelData = new LevelData(levelDataArray[i]);

            levelDataList.Add(levelData);
        }

        return levelDataList;
    }

    #endregion

    protected virtual void Start()
    {
        List<Color> colorList = new List<Color>();

        foreach (Color c in GameOption.defaultColorSet)
            colorList.Add(c);

        CurrentColorSet = new ColorSet(colorList);

        #region 결제 정보 로드
        LoadPayInfo();
        #endregion


        #region productionData
        // Player data loads last; LoadLastLoginDateTime has already flushed PlayerPrefs to disk by
        // then.
        LoadOptionSound();
        LoadLastLoginDateTime();
        LoadPlayerData();

        #endregion
    }

}
