using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class GameDataLoader : MonoSingleton<GameDataLoader>
{
    /// <summary>
    /// 이 리스트를 기반으로 런타임에서 데이터에 접근할 수 있습니다.
    /// </summary>
    List<StageData> packDataList;

    int packIndex;
    int levelIndex;

    public List<StageData> PackDataList { get => packDataList; }
    public StageData GetCurrentPack() { return packDataList[packIndex]; }
    public void SetCurrentPack(int packIndex) { this.packIndex = packIndex; }
    public void SetCurrentLevel(int levelIndex) { this.levelIndex = levelIndex; }
    /// <summary>
    /// levelIndex is 1-based: level 1 maps to stageList[0].
    /// </summary>
    public Stage GetCurrentStage() { return GetCurrentPack().stageList[levelIndex - 1]; }

    /// <summary>
    /// The next level counts as available only once the current level has a saved LevelData record,
    /// and never at the pack's last level.
    /// </summary>
    public bool IsNextAvailable() { return levelIndex < GetCurrentPack().stageList.Count && MonoSingleton<PlayerDataManager>.Instance.GetLevelData(packIndex, levelIndex) != null; }
    public bool IsPrevAvailable() { return levelIndex > 1; }

    public Stage GetNextStage()
    {
        // No range check here; callers step only while IsNextAvailable, which is false at the last stage.
        levelIndex++;
        return GetCurrentStage();
    }

    public Stage GetPrevStage()
    {
        levelIndex--;
        return GetCurrentStage();
    }

    private static string dataPath
    {
        get
        {
            return Utility.pathForDocumentsFile($"packdata/");
        }
    }

    public override void Awake()
    {
        packDataList = new List<StageData>();
        // 외부파일에서 로드
        LoadAllPackData();
    }

    private void LoadAllPackDataFromResources()
    {
        Object[] data = Resources.LoadAll("packdata");

        packDataList = new List<StageData>();
        
        for(int i = 0; i < data.Length; i++)
        {
            TextAsset textData = data[i] as TextAsset;

            packDataList.Add(LoadStageData(textData.text));
        }

        SortPackList();
    }
    /// <summary>
    /// Reads every *.json under the documents packdata folder; a missing folder is created, and an
    /// empty one yields an empty list.
    /// </summary>
    private void LoadAllPackData()
    {
        if (!Directory.Exists(dataPath))
            Directory.CreateDirectory(dataPath);

        DirectoryInfo dir = new DirectoryInfo(dataPath);
        FileInfo[] info = dir.GetFiles("*.json");

        packDataList = new List<StageData>();

        foreach (FileInfo f in info)
        {
            LoadJsonData(f.ToString());
        }

        // Packs are looked up by their GameOption.packName index, whatever the file order.
        SortPackList();
    }

    void SortPackList()
    {
        packDataList.Sort(Compare);
    }

    /// <summary>
    /// Orders packs by GameOption.GetPackIndex. Equal indexes return 1, never 0.
    /// </summary>
    public int Compare(StageData da, StageData db)
    {
        int aIndex = GameOption.GetPackIndex(da.PackId);
        int bIndex = GameOption.GetPackIndex(db.PackId);

        if (aIndex >= bIndex)
            return 1;
        else
            return -1;
    }

    private void LoadJsonData(string path)
    {
        string jsonString = File.ReadAllText(path);

        packDataList.Add(LoadStageData(jsonString));
    }

    private StageData LoadStageData(string jsonText)
    {
        StageData data = StageData.ParseStageData(jsonText);

        return data;
    }
}
