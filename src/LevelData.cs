/*
 * Records a player's result for one level of a pack: a rate and a record. It converts to and from
 * a JSON object keyed "pack", "level", "rate" and "record".
 */
using System.Collections.Generic;
using UnityEngine;

[SerializeField]
public class LevelData
{
    public int packIndex;
    public int levelIndex;

    public int rate;
    public int record;

    public LevelData(int packIndex, int levelIndex, int rate, int record)
    {
        this.packIndex = packIndex;
        this.levelIndex = levelIndex;
        this.rate = rate;
        this.record = record;
    }
    /// <summary>
    /// Merges two results into this object: pack and level come from after, the higher rate is kept
    /// and the lower record is kept. Example: before rate 2, record 12 and after rate 3, record 15
    /// give rate 3, record 12.
    /// </summary>
    public void CompareData(LevelData before, LevelData after)
    {
        this.packIndex = after.packIndex;
        this.levelIndex = after.levelIndex;
        this.rate = Mathf.Max(before.rate, after.rate);
        this.record = Mathf.Min(before.record, after.record);
    }
    public LevelData(JSONNode jsonNode)
    {
        this.packIndex = jsonNode["pack"].AsInt;
        this.levelIndex = jsonNode["level"].AsInt;
        this.rate = jsonNode["rate"].AsInt;
        this.record = jsonNode["record"].AsInt;

    }
    public Dictionary<string, object> ToJson()
    {
        return new Dictionary<string, object>
        {
            {"pack", packIndex },
            {"level", levelIndex },
            {"rate", rate },
            {"record", record },
        };
    }
}
