/*
 * Drives the example end to end through Play, which starts the host in a fresh copy of the pack
 * data, clicks objects by name and position, drags across cells and advances simulated time with
 * Wait. Each test walks one user task across the editor, lobby and game scenes and checks the
 * active objects, texts, scene type and manager state. Play.Errors gathers every logged error or
 * exception, so Assert.Empty on it catches failures the visible state would hide.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job, through the example's scenes as a user drives them.
/// </summary>
public class JobTests
{
    /// <summary>
    /// With a null scene the host comes up in the level editor, whose grid starts at 5 by 5 cells.
    /// </summary>
    [Fact]
    public void StartOpensTheEditor()
    {
        using var play = new Play(null);
        Assert.Equal(SceneType.Editor, SceneControlManager.Instance.currentSceneType);
        Assert.Equal(25, play.Count("EditCell"));
        Assert.Empty(play.Errors);
    }

    [Fact]
    public void EditorFocusesCellsPlaysTheStageAndKeepsItsHint()
    {
        using var play = new Play(null);
        // Click positions count from 1 and the outline list from 0, so the seventh cell's left
        // outline is outlines[6], now red, while index 5 stays black.
        play.Host.Click("EditCell", 7);
        var outlines = EngineHost.ActiveObjects().Where(g => g.name == "OutlineLeft").ToList();
        Assert.Equal(Color.red, outlines[6].GetComponent<Image>().color);
        Assert.Equal(Color.black, outlines[5].GetComponent<Image>().color);

        Stage stage = EditManager.Instance.GetCurrentStage();
        // Value 1 at columns 0 and 4 of row 0 gives the stage one pair of dots, which the stroke
        // below joins.
        stage.DotPositions.map[0].list[0].value = 1;
        stage.DotPositions.map[0].list[4].value = 1;
        play.Host.Click("Play");
        play.Host.Wait(2);
        Assert.Equal(SceneType.Game, SceneControlManager.Instance.currentSceneType);
        // Solving a stage played from the editor returns to the editor within a second, unloads
        // Game and stores the drawn path as the stage's only hint, for dot pair 1.
        play.Line((0, 0), (0, 4));
        play.Host.Wait(1);

        Assert.Equal(SceneType.Editor, SceneControlManager.Instance.currentSceneType);
        Assert.False(UnityEngine.SceneManagement.SceneManager.GetSceneByName("Game").isLoaded);
        Assert.Equal(25, play.Count("EditCell"));
        Hint hint = Assert.Single(stage.HintList);
        Assert.Equal(1, hint.dotIndex);
        Assert.Equal(1, hint.complex);
        Assert.True(hint.xArr.Count > 2);

        play.Host.Click("Play");
        play.Host.Wait(2);
        // The hint event draws the stored hint as one Drawing with a collider point per hint
        // point.
        EventManager.Instance.DispatchEvent(EVENT_TYPE.BTN_HINT);
        var drawn = play.Host.Find("GameGrid").GetComponentsInChildren<Drawing>().Single();
        Assert.Equal(hint.xArr.Count, drawn.EdgeCollider.points.Length);
        Assert.Empty(play.Errors);
    }

    [Fact]
    public void LobbyNavigatesWithTheTopBarOnMainOnly()
    {
        using var play = new Play();
        Assert.True(play.Shown("TopUI"));
        play.Host.Click("Start");
        Assert.False(play.Shown("TopUI"));
        Assert.Equal(2, play.Count("PackItem"));
        play.Host.Click("PackItem");
        Assert.Equal(SceneLobby.STATE.SELECT_STAGE, SceneLobby.State);
        play.Host.Click("Back");
        Assert.Equal(SceneLobby.STATE.SELECT_PACK, SceneLobby.State);
        play.Host.Click("Back");
        Assert.Equal(SceneLobby.STATE.MAIN, SceneLobby.State);
        Assert.True(play.Shown("TopUI"));

        var coins = play.Host.Find("Coins").GetComponent<Text>();
        // Once Currency is destroyed and a frame has run, AddCoin(2) no longer reaches the Coins
        // text, which keeps 0.
        UnityEngine.Object.Destroy(play.Host.Find("Currency"));
        play.Host.Step();
        PlayerDataManager.Instance.AddCoin(2);
        Assert.Equal("0", coins.text);
    }

    [Fact]
    public void PackCardUnlocksWithCoins()
    {
        using var play = new Play();
        // The second pack starts locked, so opening it shows the star requirement instead of its
        // stages.
        play.OpenPack(2);
        Assert.Equal("You need more 5 stars to unlock pack", play.Text("Desc"));
        play.Host.Click("Close");
        play.Host.Click("Back");

        // Clearing levels 1 and 2 brings the coin count to 6.
        play.OpenLevel(1, 1);
        play.Solve();
        play.Host.Click("Close");
        play.Host.Wait(1);
        play.Solve();
        play.Host.Click("Close");
        play.Host.Click("Back");
        play.Host.Click("Back");
        Assert.Equal("6", play.Text("Coins"));

        play.Host.Click("PackItem", 2);
        Assert.Equal("UNLOCK ART PACK", play.Text("Title"));
        // Buying spends the price of 5, leaving 1 coin, hides the lock and lets the card open the
        // pack's two stages.
        play.Host.Click("Buy");
        Assert.Equal("1", play.Text("Coins"));
        Assert.False(play.Shown("Locker"));
        play.Host.Click("PackItem", 2);
        Assert.Equal(SceneLobby.STATE.SELECT_STAGE, SceneLobby.State);
        Assert.Equal(2, play.Count("StageItem"));
    }

    [Fact]
    public void StageListStartsOnlyOpenStages()
    {
        using var play = new Play();
        play.OpenPack(1);
        // Only the first stage of a fresh pack is NEXT; a LOCKED stage ignores the click, while
        // the open one loads the game with its 6 dots.
        Assert.Equal(new[] { "NEXT", "LOCKED", "LOCKED" }, Enumerable.Range(1, 3).Select(play.StageState));
        play.Host.Click("StageItem", 2);
        play.Host.Wait(2);
        Assert.Equal(SceneType.Lobby, SceneControlManager.Instance.currentSceneType);
        play.Host.Click("StageItem", 1);
        play.Host.Wait(2);
        Assert.Equal(SceneType.Game, SceneControlManager.Instance.currentSceneType);
        Assert.Equal("LEVEL 1", play.Text("Level"));
        Assert.Equal(6, play.Count("Dot"));
    }

    [Fact]
    public void PlayDrawsCountsAndRemovesCrossedLines()
    {
        using var play = new Play();
        play.OpenLevel(1, 1);
        // Play.Cell maps (r, c) to (74 + 98c, 676 - 98r), so this stroke runs from (74, 676)
        // through (270, 676) to (466, 676).
        play.Line((0, 0), (0, 2), (0, 4));
        Assert.Equal(1, play.Lines);
        Assert.Equal("Move : 1/3", play.Text("Moves"));
        var line = play.Host.Find("Drawing(Clone)").GetComponent<LineRenderer>();
        // Right after a line is drawn its width is enlarged and its dot is scaled to 1.25; half a
        // second later the width is back to 1.
        Assert.NotEqual(1f, line.widthMultiplier);
        Assert.Equal(Vector3.one * 1.25f, play.Host.Find("DotImage").transform.localScale);
        play.Host.Wait(0.5f);
        Assert.Equal(1f, line.widthMultiplier);

        // This stroke ends on (0, 1), a cell the first line passes through; afterwards no line
        // remains, yet the move still counts, 2 of 3.
        play.Line((2, 0), (2, 1), (0, 1));
        Assert.Equal(0, play.Lines);
        Assert.Equal("Move : 2/3", play.Text("Moves"));
        Assert.Equal("Basic", play.Text("Pack"));
        Assert.Empty(play.Errors);
    }

    [Fact]
    public void UndoAndResetRemoveLines()
    {
        using var play = new Play();
        play.OpenLevel(1, 1);
        // Undo is disabled while no line exists; it removes the latest line, and Reset clears the
        // rest and the move count.
        Assert.False(play.Host.Find("Undo").GetComponent<Button>().interactable);
        play.Line((0, 0), (0, 4));
        play.Line((2, 0), (2, 4));
        play.Host.Click("Undo");
        Assert.Equal(1, play.Lines);
        play.Host.Click("Reset");
        Assert.Equal(0, play.Lines);
        Assert.Equal("Move : 0/3", play.Text("Moves"));
        Assert.False(play.Host.Find("Undo").GetComponent<Button>().interactable);
    }

    [Fact]
    public void HintDrawsTheFirstUnsolvedPairSmoothly()
    {
        using var play = new Play();
        play.OpenLevel(1, 1);
        // With the row 0 and row 4 pairs drawn, the hint draws the remaining pair as a smoothed
        // line of more than 5 points. Its first point, local (-392, 0), is what Solve's mapping
        // (270 + x/2, 480 + y/2) turns into (74, 480), the screen point of cell (2, 0). The level
        // is then recorded with 3 moves.
        play.Line((0, 0), (0, 4));
        play.Line((4, 0), (4, 4));
        play.Host.Click("Hint");
        Assert.Equal(3, play.Lines);
        var hint = play.Host.Find("GameGrid").GetComponentsInChildren<Drawing>().Single();
        Assert.Equal(2, hint.GetLineIndex());
        Assert.True(hint.LineRenderer.positionCount > 5);
        Assert.Equal(new Vector3(-392, 0, 0), hint.LineRenderer.GetPosition(0));
        Assert.Equal(3, PlayerDataManager.Instance.GetLevelData(GameMain.GetCurrentPackIndex(), 1).record);
    }

    [Fact]
    public void ClearShowsStarsRecordsAndOpensTheNextLevel()
    {
        using var play = new Play();
        play.OpenLevel(1, 1);
        play.Solve();
        // A three-move clear shows all 3 stars and pays 3 coins; Close goes straight to level 2,
        // with no best yet, and marks level 1 CLEARED and level 2 NEXT.
        Assert.True(play.Shown("PopupClear"));
        Assert.Equal(3, play.Count("On"));
        Assert.Equal("You cleared in 3 Moves", play.Text("Content"));
        Assert.Equal(3, PlayerDataManager.Instance.Coin);

        play.Host.Click("Close");
        Assert.Equal("LEVEL 2", play.Text("Level"));
        Assert.Equal("Best : -", play.Text("Best"));
        play.Host.Click("Back");
        Assert.Equal(new[] { "CLEARED", "NEXT", "LOCKED" }, Enumerable.Range(1, 3).Select(play.StageState));
        Assert.Empty(play.Errors);
    }

    [Fact]
    public void NextPrevAndBackMoveBetweenLevels()
    {
        using var play = new Play();
        play.OpenLevel(1, 1);
        // Next stays disabled until the following level is open; after the clear, Prev and Next
        // move between levels 1 and 2.
        Assert.False(play.Host.Find("Next").GetComponent<Button>().interactable);
        play.Solve();
        play.Host.Click("Close");
        play.Host.Click("Prev");
        Assert.Equal("LEVEL 1", play.Text("Level"));
        Assert.Equal("Best : 3", play.Text("Best"));
        play.Host.Click("Next");
        Assert.Equal("LEVEL 2", play.Text("Level"));
        play.Host.Click("Back");
        Assert.Equal(SceneType.Lobby, SceneControlManager.Instance.currentSceneType);
        play.Host.Click("StageItem", 1);
        play.Host.Wait(1);
        Assert.Equal("LEVEL 1", play.Text("Level"));
    }

    [Fact]
    public void PlayerDataIsSavedAtQuitAndLoadedAtStart()
    {
        var culture = CultureInfo.CurrentCulture;
        // Saving runs under a German culture and loading under an English one, so the data must
        // read back whatever the culture.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        using var play = new Play();
        play.OpenLevel(1, 1);
        play.Solve();
        play.Host.Quit();
        // The saved file holds no plain "key_coin":"3" pair, yet the restart below restores the 3
        // coins, the stage states and the record.
        Assert.DoesNotContain("\"key_coin\":\"3\"", File.ReadAllText(Path.Combine(play.DataPath, "PlayerPrefs.json")));

        CultureInfo.CurrentCulture = new CultureInfo("en-US");
        try
        {
            // Start reuses the same data folder, so this is a fresh program start that has to load
            // what Quit saved.
            play.Start("Lobby");
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
        Assert.Empty(play.Errors);
        Assert.Equal("3", play.Text("Coins"));
        play.OpenPack(1);
        Assert.Equal(new[] { "CLEARED", "NEXT", "LOCKED" }, Enumerable.Range(1, 3).Select(play.StageState));
        Assert.Equal(3, PlayerDataManager.Instance.GetLevelData(0, 1).record);
    }

    [Fact]
    public void PopupsCloseByBackBlockAndEscape()
    {
        using var play = new Play();
        // A popup opens with its back block behind it, growing from below half size to full size
        // within 0.3 seconds; clicking the block closes both.
        play.Host.Click("Shop");
        Assert.True(play.Shown("PopupShop") && play.Shown("BackBlock"));
        Assert.True(play.Host.Find("PopupShop").transform.localScale.x < 0.5f);
        play.Host.Wait(0.3f);
        Assert.Equal(Vector3.one, play.Host.Find("PopupShop").transform.localScale);
        play.Host.Click("BackBlock");
        Assert.False(play.Shown("PopupShop") || play.Shown("BackBlock"));

        play.Host.Click("Settings");
        // Escape closes the open popup; with none open, as after confirming RemoveAD with Yes, the
        // lobby's Start button is still shown.
        play.Host.Key("Escape");
        Assert.False(play.Shown("PopupSettings"));

        play.Host.Click("RemoveAD");
        play.Host.Click("Yes");
        Assert.Equal(PopupType.PopupNone, PopupManager.Instance.GetCurrentPopupType());
        play.Host.Key("Escape");
        Assert.True(play.Shown("Start"));
    }

    [Fact]
    public void SceneLoadsBehindTheFadeAndTheLoadingOverlayFades()
    {
        using var play = new Play(null);
        // Lobby is not loaded while the fade covers the screen; two seconds later the fade is gone
        // and the editor's cells are inactive.
        SceneControlManager.Instance.LoadSceneAsync(SceneType.Lobby);
        play.Host.Wait(0.1f);
        Assert.True(play.Shown("Fade"));
        Assert.False(UnityEngine.SceneManagement.SceneManager.GetSceneByName("Lobby").isLoaded);
        play.Host.Wait(2);
        Assert.False(play.Shown("Fade"));
        Assert.Equal(SceneType.Lobby, SceneControlManager.Instance.currentSceneType);
        Assert.False(play.Shown("EditCell"));

        Loading.Instance.ShowLoading("Loading");
        play.Host.Wait(0.3f);
        // Alpha and 1 are compared after rounding to one decimal place.
        Assert.Equal(1, play.Host.Find("LoadingUI").GetComponent<CanvasGroup>().alpha, 1);
        Assert.Equal("Loading", play.Text("LoadingText"));
        // Showing the overlay again 0.1 seconds into its fade-out still brings it back to full
        // alpha.
        Loading.Instance.HideLoading();
        play.Host.Wait(0.1f);
        Loading.Instance.ShowLoading("Loading");
        play.Host.Wait(0.3f);
        Assert.Equal(1, play.Host.Find("LoadingUI").GetComponent<CanvasGroup>().alpha, 1);
        Loading.Instance.HideLoading();
        play.Host.Wait(0.3f);
        Assert.False(play.Shown("LoadingUI"));

        // Passing through FirstLoad and back still ends on the lobby's main state with Start
        // shown.
        SceneControlManager.Instance.LoadSceneAsync(SceneType.FirstLoad);
        play.Host.Wait(2);
        SceneControlManager.Instance.LoadSceneAsync(SceneType.Lobby);
        play.Host.Wait(2);
        Assert.True(play.Shown("Start"));
        Assert.Empty(play.Errors);
    }

    [Fact]
    public void SoundPlaysByKey()
    {
        using var play = new Play();
        play.Host.Click("Shop");
        // A button click plays sfx_button once; keys with no sound, sfx_none and bgm_none, log no
        // Audio line.
        Assert.Contains("Audio: one shot sfx_button", play.Log);
        play.Log.Clear();
        SoundManager.Instance.PlaySFX("sfx_none");
        SoundManager.Instance.PlayMusic("bgm_none");
        Assert.DoesNotContain(play.Log, line => line.StartsWith("Audio"));
    }

    [Fact]
    public void CanvasScalerFollowsTheOrientation()
    {
        using var play = new Play();
        var scaler = PopupManager.Instance.GetCanvasScaler().GetComponent<CanvasScaler>();
        // Portrait matches width (0); a landscape resolution switches to LandscapeRight and
        // matches height (1) after one frame.
        Assert.Equal(0f, scaler.matchWidthOrHeight);
        Screen.SetResolution(960, 540, false);
        play.Host.Step();
        Assert.Equal(ScreenOrientation.LandscapeRight, UIManager.Instance.CurrentOrientationLandscapeOrPortrait);
        Assert.Equal(1f, scaler.matchWidthOrHeight);
        Screen.SetResolution(540, 960, false);
        play.Host.Step();
        Assert.Equal(0f, scaler.matchWidthOrHeight);
    }

    [Fact]
    public void PackCardsShowTableNamesAndDescriptions()
    {
        using var play = new Play();
        play.Host.Click("Start");
        // Card positions count from 1 while Pack's lookups take 0-based indexes: card 2 is Art,
        // index 1 costs 5, index 0 is Basic. The first pack shows 0/9, three levels of three
        // stars.
        Assert.Equal("Art", play.Text("Name", 2));
        Assert.Equal("Pictures made of lines.", play.Text("Desc", 2));
        Assert.Equal("0/9", play.Text("Stars", 1));
        Assert.Equal(5, Pack.GetPackPrice(1));
        Assert.Equal("Basic", Pack.GetPackName(0));
    }

    [Fact]
    public void BuildNumberIsTheCommitCountAndConfigLoads()
    {
        string stubs = Path.Combine(Path.GetDirectoryName(Host.DefaultDataPath()), "stubs");
        string path = Environment.GetEnvironmentVariable("PATH");
        // The stubs folder goes first on PATH and git runs in it, giving the commit count the
        // build number must equal; PATH is restored in finally.
        Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + path);
        try
        {
            var git = Process.Start(new ProcessStartInfo("git", "rev-list --count HEAD") { RedirectStandardOutput = true, WorkingDirectory = stubs });
            string count = git.StandardOutput.ReadToEnd().Trim();
            git.WaitForExit();
            Assert.Equal(count, BuildNumber.GetBuildNumber());
            Assert.Equal(1, GlobalSetting.Config.AppVersionCode);
            Assert.Equal("1.0.0", GlobalSetting.Config.AppVersion);
        }
        finally
        {
            Environment.SetEnvironmentVariable("PATH", path);
        }
    }

    [Fact]
    public void PackJsonLevelImportAndStageEdits()
    {
        string json = File.ReadAllText(Path.Combine(Host.DefaultDataPath(), "packdata", "Basic.json"));
        StageData pack = StageData.ParseStageData(json);
        string written = pack.ToJson();
        // One write and reparse reach a fixed point: writing the reparsed pack yields the same
        // JSON again.
        Assert.Equal(written, StageData.ParseStageData(written).ToJson());
        Assert.Equal("Basic", StageData.ParseStageData(written).PackId);
        // Under Solve's mapping 270 + x/2, x = -196 lands at 172, column 1, and x = 0 at 270,
        // column 2, so this hint goes from column 2 to column 1 and back.
        Assert.Equal(new float[] { 0, -196, -196, -196, 0 }, StageData.ParseStageData(written).stageList[2].HintList[2].xArr);

        var level = new ZaldaTix.DotConnect.LevelData
        {
            Id = "x", PackId = "Art", LevelIndex = 4, GridRows = 2, GridCols = 3,
            GridCells = new System.Collections.Generic.List<System.Collections.Generic.List<int>> { new() { 0, 1, 0 }, new() { 0, 0, 5 } },
            LinePositions = new() { new() { new(0, 0), new(1, 0), new(1, 2) } },
        };
        // GridCells keeps the rows but reads 0 where the level had 5, DotPositions marks the
        // path's end (1, 2) with dot 1, and the path becomes a hint centred on the grid: columns 0
        // and 2 at -326 and 326, rows 0 and 1 at 163 and -163.
        var stage = new Stage(level);
        Assert.Equal(new[] { 0, 1, 0 }, stage.GridCells.ToList()[0]);
        Assert.Equal(0, stage.GridCells.GetValueAt(1, 2));
        Assert.Equal(1, stage.DotPositions.GetValueAt(1, 2));
        Assert.Equal(new float[] { -326, -326, 326 }, stage.HintList[0].xArr);
        Assert.Equal(new float[] { 163, -163, -163 }, stage.HintList[0].yArr);

        // A row and a column added to the 2-row, 3-column grid give width 4 and height 3; with
        // pair 1 placed, the next dot index is 2.
        stage.GridCells.AddRow();
        stage.GridCells.AddCol();
        Assert.Equal((4, 3), (stage.GridCells.GetWidth(), stage.GridCells.GetHeight()));
        Assert.Equal(2, stage.GetDotIndex());
        // A stage made from a pack name alone can be cleared.
        new Stage("Art").Clear();
    }
}
