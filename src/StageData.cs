/*
 * Converts a pack of stages to and from JSON. ParseStageData reads the top-level "pack" string and
 * "stage" array and builds each Stage from its "id", "cells", "dots", "level" and "hints" fields.
 * ToJson writes the same keys, so its output can be parsed again. Grids are stored as arrays of
 * integer rows, and hints as an index, x list, y list and complex value.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class StageData
{
    string packId;
    public List<Stage> stageList;

    public string PackId
    {
        get
        {
            return packId;
        }
    }
    /// <summary>
    /// Leaves stageList null. ParseStageData fills it in.
    /// </summary>
    public StageData()
    {

    }
    public StageData(string packId)
    {
        this.packId = packId;
        this.stageList = new List<Stage>();
    }

    /// <summary>
    /// Stage order follows the JSON array. Every stage receives the pack id read from the top
    /// level.
    /// </summary>
    public static StageData ParseStageData(string jsonString)
    {
        StageData stageData = new StageData();
        List<Stage> stageList = new List<Stage>();

        JSONNode jsonNode = JSON.Parse(jsonString);
        var stageJsonArray = jsonNode["stage"].AsArray;
        var packId = (string)jsonNode["pack"];
        for (int iStage = 0; iStage < stageJsonArray.Count; iStage++)
        {
            var stage = ParseStage(stageJsonArray[iStage], packId);
            stageList.Add(stage);
        }

        stageData.stageList = stageList;
        stageData.packId = packId;

        return stageData;
    }
    private static Stage ParseStage(JSONNode jsonNode, string packId)
    {
        // The initializer's setters run after the constructor, replacing its empty grids and hint
        // list with the parsed ones.
        return new Stage(packId)
        {
            Id = (string)jsonNode["id"],
            GridCells = ParseTileMap(jsonNode["cells"].AsArray),
            DotPositions = ParseTileMap(jsonNode["dots"].AsArray),
            LevelIndex = jsonNode["level"].AsInt,
            HintList = ParseHintList(jsonNode["hints"].AsArray),
        };
    }
    private static List<Hint> ParseHintList(JSONArray json)
    {
        List<Hint> hintList = new List<Hint>();
        for (int i = 0; i < json.Count; i++)
        {
            List<float> parseArrayX = new List<float>();
            List<float> parseArrayY = new List<float>();
            var jArrayX = json[i]["x"].AsArray;
            var jArrayY = json[i]["y"].AsArray;

            // The loop runs over the x array's length and reads y at the same positions, so each
            // "y" array must be at least as long as its "x".
            for (int j = 0; j < jArrayX.Count; j++)
            {
                parseArrayX.Add((float)jArrayX[j]);
                parseArrayY.Add((float)jArrayY[j]);
            }
            Hint hint = new Hint(json[i]["index"].AsInt, parseArrayX, parseArrayY, json[i]["complex"].AsInt);
            hintList.Add(hint);
        }
        return hintList;
    }
    /// <summary>
    /// Rows may differ in length. Each tile's CellPos is taken from its row and column index in the
    /// JSON.
    /// </summary>
    private static TileMap ParseTileMap(JSONArray cellsJson)
    {
        TileMap result = new TileMap();

        
        for (int i = 0; i < cellsJson.Count; i++)
        {
            var cellsData = cellsJson[i].AsArray;
            TileList tileList = new TileList();
            for (int j = 0; j < cellsData.Count; j++)
            {
                Tile tile = new Tile(new CellPos(i, j));
                tile.value = cellsData[j].AsInt;
                tileList.list.Add(tile);
            }
            result.map.Add(tileList);
        }
        return result;
    }

    public string ToJson()
    {
        Dictionary<string, object> puzzlePackJson = new Dictionary<string, object>();
        List<Dictionary<string, object>> stageJsonList = new List<Dictionary<string, object>>();
        for (int i = 0; i < stageList.Count; i++)
        {
            stageJsonList.Add(StageToJson(stageList[i]));
        }
        puzzlePackJson["stage"] = stageJsonList;
        // The pack id is written once at the top level and not inside each stage, mirroring what
        // ParseStageData reads.
        puzzlePackJson["pack"] = PackId.ToString();
        return ZaldaTix.Utilities.ConvertToJsonString(puzzlePackJson, false);
    }
    private static Dictionary<string, object> StageToJson(Stage stage)
    {
        Dictionary<string, object> stageJson = new Dictionary<string, object>();
        stageJson["id"] = stage.id;
        stageJson["cells"] = stage.GridCells.ToList();
        stageJson["dots"] = stage.DotPositions.ToList();
        stageJson["level"] = stage.LevelIndex;
        List<Dictionary<string, object>> hintListJson = new List<Dictionary<string, object>>();
        for (int i = 0; i < stage.HintList.Count; i++)
        {
            hintListJson.Add(HintToJson(stage.HintList[i]));
        }

        stageJson["hints"] = hintListJson;
        return stageJson;
    }
    private static Dictionary<string, object> HintToJson(Hint hint)
    {
        Dictionary<string, object> hintJson = new Dictionary<string, object>
        {
            {"index", hint.dotIndex },
            {"x", hint.xArr },
            {"y", hint.yArr },
            {"complex" , hint.complex },
        };
        return hintJson;
    }
    /// <summary>
    /// Stage does not override equality, so only the same Stage instance is removed.
    /// </summary>
    public void Remove(Stage stage)
    {
        stageList.Remove(stage);
    }
}
