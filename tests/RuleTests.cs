/*
 * Checks the rules behind the user tasks: tile wall bits, star rates, kept results, cancelled and
 * counted strokes, pack order, the free level limit, JSON defaults, encrypted lists and tile map
 * edits. Tests needing the managers start a Play; the rest call the classes directly.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules, branches and error paths the jobs rest on.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// 24 sets bits 8 and 16, blocking left and right; 6 sets bits 2 and 4, blocking down and up; 1
    /// sets none and is the blank value.
    /// </summary>
    [Fact]
    public void TileBitsReadLeftRightDownUp()
    {
        Assert.True(Tile.IsBlockLeft(24) && Tile.IsBlockRight(24) && !Tile.IsBlockDown(24) && !Tile.IsBlockUp(24));
        Assert.True(!Tile.IsBlockLeft(6) && !Tile.IsBlockRight(6) && Tile.IsBlockDown(6) && Tile.IsBlockUp(6));
        Assert.False(Tile.IsBlockLeft(1) || Tile.IsBlockRight(1) || Tile.IsBlockDown(1) || Tile.IsBlockUp(1));
        Assert.True(new Tile(new CellPos(0, 0), 1).IsBlank());
    }

    [Fact]
    public void RateLosesAStarPerExtraMoveBetweenOneAndThree()
    {
        using var play = new Play();
        play.OpenLevel(1, 1);
        // Level 1 has three pairs: up to 3 moves keep 3 stars, each extra move costs one, and 5 or
        // 9 moves both give 1.
        var rates = new[] { 0, 3, 4, 5, 9 }.Select(moves =>
        {
            GameMain.CurrentMoveCount = moves;
            return GameMain.GetRate();
        });
        Assert.Equal(new[] { 3, 3, 2, 1, 1 }, rates);
    }

    [Fact]
    public void LevelDataKeepsTheBestAndPaysOnlyNewStars()
    {
        using var play = new Play();
        var player = PlayerDataManager.Instance;
        // The return is the stars beyond the best so far: 2 from none, 1 more for 3, then 0 for a
        // 1-star try, whose 4 moves still become the record.
        Assert.Equal(2, player.SetLevelData(new LevelData(1, 4, 2, 6)));
        Assert.Equal(1, player.SetLevelData(new LevelData(1, 4, 3, 9)));
        Assert.Equal(0, player.SetLevelData(new LevelData(1, 4, 1, 4)));
        LevelData kept = player.GetLevelData(1, 4);
        Assert.Equal((3, 4), (kept.rate, kept.record));
        Assert.Equal(3, player.GetLevelRateSum(1));
    }

    [Fact]
    public void DrawerCancelsWrongEndsAndCountsMovesByColour()
    {
        using var play = new Play();
        play.OpenLevel(1, 1);
        // Strokes ending on another pair's dot (2, 0) or on an empty cell are cancelled, yet
        // repeated strokes of one colour count once.
        play.Line((0, 0), (1, 0), (2, 0));
        Assert.Equal(0, play.Lines);
        play.Line((0, 0), (1, 0));
        Assert.Equal(0, play.Lines);
        Assert.Equal(1, GameMain.CurrentMoveCount);

        // Redrawing a pair replaces its line without a new move; switching colour adds one, so row
        // 0, row 2, row 0 gives 3.
        play.Line((0, 0), (0, 4));
        play.Line((0, 0), (1, 1), (1, 3), (0, 4));
        Assert.Equal(1, play.Lines);
        Assert.Equal(1, GameMain.CurrentMoveCount);
        play.Line((2, 0), (2, 4));
        play.Line((0, 4), (0, 0));
        Assert.Equal(2, play.Lines);
        Assert.Equal(3, GameMain.CurrentMoveCount);
        play.Host.Click("Reset");
        play.Line((0, 0), (0, 4));
        Assert.Equal(1, GameMain.CurrentMoveCount);
    }

    [Fact]
    public void WallsAndBlankCellsCancelALine()
    {
        using var play = new Play();
        play.OpenLevel(1, 1);
        // On level 2 a stroke from (2, 1) to (1, 1) logs WALL TRIGGER; on level 3 the stroke down
        // column 2 logs BLANAK TRIGGER; both are cancelled.
        play.Solve();
        play.Host.Click("Close");
        play.Line((2, 1), (1, 1));
        Assert.Equal(0, play.Lines);
        Assert.Contains("WALL TRIGGER", play.Log);

        play.Solve();
        play.Host.Click("Close");
        Assert.Equal("LEVEL 3", play.Text("Level"));
        play.Line((1, 2), (2, 2), (3, 2));
        Assert.Equal(0, play.Lines);
        Assert.Contains("BLANAK TRIGGER", play.Log);
    }

    [Fact]
    public void LastLevelOfAPackHasNoNext()
    {
        using var play = new Play();
        play.OpenLevel(1, 1);
        // Closing the clear popup on the pack's last level stays on level 3 with Next disabled.
        for (int level = 1; level <= 3; level++)
        {
            play.Solve();
            play.Host.Click("Close");
        }
        Assert.Equal("LEVEL 3", play.Text("Level"));
        Assert.False(play.Host.Find("Next").GetComponent<Button>().interactable);
        play.Host.Click("Prev");
        Assert.Equal("LEVEL 2", play.Text("Level"));
        Assert.Empty(play.Errors);
    }

    [Fact]
    public void PacksAreOrderedByPackNameWhateverTheFileOrder()
    {
        string data = Play.NewDataFolder();
        string folder = Path.Combine(data, "packdata");
        string basic = File.ReadAllText(Path.Combine(folder, "Basic.json"));
        string art = File.ReadAllText(Path.Combine(folder, "Art.json"));
        File.Delete(Path.Combine(folder, "Basic.json"));
        File.Delete(Path.Combine(folder, "Art.json"));
        // Art lands in whichever file the folder lists first, yet the loader still puts Basic
        // first.
        File.WriteAllText(Path.Combine(folder, "a.json"), "");
        File.WriteAllText(Path.Combine(folder, "b.json"), "");
        var listed = new DirectoryInfo(folder).GetFiles("*.json");
        File.WriteAllText(listed[0].FullName, art);
        File.WriteAllText(listed[1].FullName, basic);

        using var play = new Play("Lobby", data);
        Assert.Equal(new[] { "Basic", "Art" }, GameDataLoader.Instance.PackDataList.Select(p => p.PackId));
        play.OpenPack(1);
        Assert.Equal(3, play.Count("StageItem"));
    }

    [Fact]
    public void FreePacksStopAfterLevelFifty()
    {
        string data = Play.NewDataFolder();
        string file = Path.Combine(data, "packdata", "Basic.json");
        StageData pack = StageData.ParseStageData(File.ReadAllText(file));
        Stage first = pack.stageList[0];
        // Basic becomes 51 copies of its first stage, levels 1 to 50 cleared; pack index 0 is the
        // first card.
        pack.stageList = Enumerable.Range(1, 51).Select(level =>
        {
            Stage copy = first.GetCopy();
            copy.LevelIndex = level;
            return copy;
        }).ToList();
        File.WriteAllText(file, pack.ToJson());

        using var play = new Play("Lobby", data);
        for (int level = 1; level <= 50; level++) PlayerDataManager.Instance.SetLevelData(new LevelData(0, level, 3, 3));
        play.OpenPack(1);
        // Level 51 sits under PREMIUM and stays LOCKED; clearing 50 returns to the lobby with the
        // shop open, and premium data for pack 0 opens 51.
        Assert.Equal(new[] { "FREE", "PREMIUM" }, new[] { play.Text("Title", 1), play.Text("Title", 2) });
        Assert.Equal(("CLEARED", "LOCKED"), (play.StageState(50), play.StageState(51)));

        play.Host.Click("StageItem", 50);
        play.Host.Wait(2);
        play.Solve();
        play.Host.Click("Close");
        Assert.Equal(SceneType.Lobby, SceneControlManager.Instance.currentSceneType);
        Assert.Equal(PopupType.PopupShop, PopupManager.Instance.GetCurrentPopupType());

        play.Host.Click("Close");
        PlayerDataManager.Instance.AddPremiumPackData(0);
        play.Host.Click("Back");
        play.Host.Click("PackItem", 1);
        Assert.Equal("NEXT", play.StageState(51));
    }

    [Fact]
    public void StageDataReadsMissingKeysAsEmpty()
    {
        // Missing keys give an empty stage list, a null pack id, no hints and a dot map of width
        // -1.
        StageData empty = StageData.ParseStageData("{}");
        Assert.Empty(empty.stageList);
        Assert.Null(empty.PackId);

        StageData pack = StageData.ParseStageData("{\"pack\":\"Art\",\"stage\":[{\"level\":2,\"cells\":[[0,1]]}]}");
        Stage stage = Assert.Single(pack.stageList);
        Assert.Equal(("Art", 2, 1), (stage.PackId, stage.LevelIndex, stage.GridCells.GetValueAt(0, 1)));
        Assert.Empty(stage.HintList);
        Assert.Equal(-1, stage.DotPositions.GetWidth());
    }

    [Fact]
    public void EncryptedListsRoundTripAndFallBackToTheDefault()
    {
        using var play = new Play();
        string secret = Utility.Encrypt("0,3", "key");
        Assert.NotEqual("0,3", secret);
        Assert.Equal("0,3", Utility.Decrypt(secret, "key"));
        Assert.ThrowsAny<System.Exception>(() => Utility.Decrypt(secret, "other"));

        var fallback = new List<int> { 7 };
        // A missing preference returns the fallback list itself, while a stored empty list reads
        // back empty.
        Assert.Same(fallback, Utility.DecryptStringToIntList("missing", "key", fallback));
        PlayerPrefs.SetString("packs", Utility.Encrypt(Utility.ListToString(new List<int> { 0, 3 }), "key"));
        Assert.Equal(new[] { 0, 3 }, Utility.DecryptStringToIntList("packs", "key", fallback));
        PlayerPrefs.SetString("none", Utility.Encrypt(Utility.ListToString(new List<int>()), "key"));
        Assert.Empty(Utility.DecryptStringToIntList("none", "key", fallback));
    }

    [Fact]
    public void TileMapEditsKeepOneRowAndColumnAndDotIndexFindsOpenPairs()
    {
        // The map keeps at least one row and column, so the second SubCol changes nothing; the
        // added cell gets position (1, 1).
        var map = new TileMap(1, 2);
        map.SubRow();
        map.SubCol();
        map.SubCol();
        Assert.Equal((1, 1), (map.GetWidth(), map.GetHeight()));
        map.AddCol();
        map.AddRow();
        Assert.Equal((2, 2), (map.GetWidth(), map.GetHeight()));
        Assert.Equal(new CellPos(1, 1), map.map[1].list[1].cellPos);

        var stage = new Stage("Basic", 1);
        // GetDotIndex gives the first dot number without two dots placed; GetCopy's dot map
        // survives clearing the original's.
        Assert.Equal(1, stage.GetDotIndex());
        stage.DotPositions.map[0].list[0].value = 1;
        Assert.Equal(1, stage.GetDotIndex());
        stage.DotPositions.map[0].list[1].value = 1;
        Assert.Equal(2, stage.GetDotIndex());
        Stage copy = stage.GetCopy();
        stage.DotPositions.Clear();
        Assert.Equal(1, copy.DotPositions.GetValueAt(0, 1));
    }
}
