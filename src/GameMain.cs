/*
 * Runs a level's lifecycle from EventManager events and keeps the current stage and move counts in
 * static fields. START_GAME takes the stage from EditManager in edit mode or GameDataLoader
 * otherwise. Next, previous and reset reuse RestartGame, and each of these paths clears drawings,
 * rebuilds grid and dots and refreshes the UI. CHECK_SOLVE starts GameClear once the solved line
 * count equals the board's dot pairs, and outside edit mode a clear is saved with a one-to-three
 * rating before the clear popup leads on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameMain : MonoBehaviour
{
    public enum STATE
    {
        PLAY, PAUSE, CLEAR
    }

    #region instance fields
    public static bool IsEditMode;
    public Drawer drawer;
    [SerializeField] private GameGrid gameGrid;
    #endregion

    #region static fields
    /// <summary>
    /// Assigned by OnStartGame and the next/previous handlers; the static getters below read it and
    /// need it set first.
    /// </summary>
    private static Stage currentStage;
    private static int totalLineCount;
    #endregion

    #region static properties
    public static STATE GameState { get; private set; }
    public static int CurrentMoveCount { get; set; }
    public static int MinMoveCount => totalLineCount;
    #endregion

    #region static methods

    /// <summary>
    /// Returns "-" when no level data exists for the stage, otherwise the stored record as text.
    /// </summary>
    public static string GetCurentStageBestMoveCount()
    {
        int packIndex = GameOption.GetPackIndex(currentStage.PackId);
        var levelData = PlayerDataManager.Instance.GetLevelData(packIndex, currentStage.LevelIndex);
        if (levelData == null)
            return "-";
        else
            return levelData.record + "";
    }
    public static int GetCurrentLevelIndex()
    {
        return currentStage.LevelIndex;
    }

    public static string GetCurrentPackName()
    {
        return currentStage.PackId;
    }
    public static int GetCurrentPackIndex()
    {
        return GameOption.GetPackIndex(currentStage.PackId);
    }
    #endregion

    #region extended methods
    protected void Awake()
    {
        MonoSingleton<EventManager>.Instance.On(EVENT_TYPE.CHECK_SOLVE, OnCheckSolved);
        MonoSingleton<EventManager>.Instance.On(EVENT_TYPE.BTN_RESET, OnEventReset);
        MonoSingleton<EventManager>.Instance.On(EVENT_TYPE.BTN_LEVEL_NEXT, OnEventNext);
        MonoSingleton<EventManager>.Instance.On(EVENT_TYPE.BTN_LEVEL_PREV, OnEventPrev);
        MonoSingleton<EventManager>.Instance.On(EVENT_TYPE.BTN_HINT, OnEventHint);
        MonoSingleton<EventManager>.Instance.On(EVENT_TYPE.START_GAME, OnStartGame);
    }

    public void OnStartGame(EVENT_TYPE e, Component s, System.Object p)
    {
        CurrentMoveCount = 0;
        MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.CLEAR_DRAW, this, null);
        currentStage = IsEditMode ? EditManager.Instance.GetCurrentStage() : MonoSingleton<GameDataLoader>.Instance.GetCurrentStage();
        gameGrid.SetupLevel(currentStage);
        // Dots come in pairs, so the line count is half the dot count; it is also the minimum move
        // count GetRate compares against.
        totalLineCount = gameGrid.SetupDot() / 2;
        MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.UPDATE_GAME_UI, this, null);
    }

    public void OnEventPrev(EVENT_TYPE e, Component s, System.Object p)
    {
        currentStage = MonoSingleton<GameDataLoader>.Instance.GetPrevStage();
        RestartGame();
    }

    void ReturnToLobby()
    {
        MonoSingleton<SceneControlManager>.Instance.LoadSceneAsync(SceneType.Lobby, LoadingType.None);
        SceneLobby.UpdateLobby();
    }

    /// <summary>
    /// Uses whatever currentStage holds, so the next and previous handlers assign it before
    /// calling.
    /// </summary>
    void RestartGame()
    {
        CurrentMoveCount = 0;
        MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.CLEAR_DRAW, this, null);
        gameGrid.SetupLevel(currentStage);
        totalLineCount = gameGrid.SetupDot() / 2;
        MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.UPDATE_GAME_UI, this, null);
    }

    public void OnEventNext(EVENT_TYPE e, Component s, System.Object p)
    {
        currentStage = MonoSingleton<GameDataLoader>.Instance.GetNextStage();
        RestartGame();
    }

    public void OnEventReset(EVENT_TYPE e, Component s, System.Object p)
    {
        RestartGame();
    }

    protected void OnDestroy()
    {
        MonoSingleton<EventManager>.Instance.Off(EVENT_TYPE.CHECK_SOLVE, OnCheckSolved);
        MonoSingleton<EventManager>.Instance.Off(EVENT_TYPE.BTN_RESET, OnEventReset);
        MonoSingleton<EventManager>.Instance.Off(EVENT_TYPE.BTN_LEVEL_NEXT, OnEventNext);
        MonoSingleton<EventManager>.Instance.Off(EVENT_TYPE.BTN_LEVEL_PREV, OnEventPrev);
        MonoSingleton<EventManager>.Instance.Off(EVENT_TYPE.BTN_HINT, OnEventHint);
        MonoSingleton<EventManager>.Instance.Off(EVENT_TYPE.START_GAME, OnStartGame);
    }

    void OnEventHint(EVENT_TYPE eventType, Component sender, System.Object param = null)
    {
        drawer.InitPointerPosition();
        // Shows at most one hint per press: the first in HintList order whose dot index is not yet
        // solved; nothing happens once all are solved.
        for (int i = 0; i < currentStage.HintList.Count; i++)
        {
            if (Drawer.isSolvedIndex(currentStage.HintList[i].dotIndex) == false)
            {
                gameGrid.ShowHint(currentStage.HintList[i]);
                break;
            }
        }
    }

    void OnStartDraw(EVENT_TYPE eventType, Component sender, System.Object param = null)
    {

    }

    void OnGameStart()
    {
        GameState = STATE.PLAY;
    }

    void OnGamePaused(EVENT_TYPE eventType, Component sender, System.Object param = null)
    {
        GameState = STATE.PAUSE;
    }

    void OnGameResume(EVENT_TYPE eventType, Component sender, System.Object param = null)
    {
        GameState = STATE.PLAY;
    }

    void OnGameEnd()
    {

    }

    /// <summary>
    /// p must be a boxed int holding the solved line count; the UI refresh happens on every check,
    /// solved or not.
    /// </summary>
    public void OnCheckSolved(EVENT_TYPE e, Component s, System.Object p)
    {
        MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.UPDATE_GAME_UI, this, null);
        if ((int)p == totalLineCount)
        {
            GameState = STATE.CLEAR;
            StartCoroutine(GameClear());
        }
    }

    /// <summary>
    /// In edit mode a clear returns to the editor scene without saving; otherwise the result is
    /// stored and coins awarded before the clear popup opens.
    /// </summary>
    System.Collections.IEnumerator GameClear()
    {
        GameState = STATE.CLEAR;
        if (IsEditMode)
        {
            MonoSingleton<SceneControlManager>.Instance.LoadSceneAsync(SceneType.Editor, LoadingType.None);
            EditManager.Instance.UpdateEditorView();
        }
        else
        {
            AddNewClearData();
            MonoSingleton<PopupManager>.Instance.Open(PopupType.PopupClear, OnCloseClearPopup);
        }
        yield return null;
        yield return null;
    }

    void Update()
    {
        // Sets the window to 540×960, not fullscreen, on every frame.
        Screen.SetResolution(540, 960, false);
    }

    void OnCloseClearPopup()
    {
        // With no next level, closing the popup does nothing more. At level index 50 in a pack
        // that is not premium, the player goes to the lobby and the shop opens; otherwise
        // BTN_LEVEL_NEXT reaches this object's OnEventNext.
        if (MonoSingleton<GameDataLoader>.Instance.IsNextAvailable())
        {
            if (GetCurrentLevelIndex() == 50 && !MonoSingleton<PlayerDataManager>.Instance.IsPremiumPack(GetCurrentPackIndex()))
            {
                ReturnToLobby();
                MonoSingleton<PopupManager>.Instance.Open(PopupType.PopupShop);
            }
            else
                MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.BTN_LEVEL_NEXT, this, null);
        }
    }
    #endregion

    void AddNewClearData()
    {
        int packIndex = GameOption.GetPackIndex(currentStage.PackId);
        int levelIndex = currentStage.LevelIndex;
        // SetLevelData returns the coins this result earns, which are then added to the player.
        LevelData newData = new LevelData(packIndex, levelIndex, GetRate(), CurrentMoveCount);
        int gotCoin = MonoSingleton<PlayerDataManager>.Instance.SetLevelData(newData);
        MonoSingleton<PlayerDataManager>.Instance.AddCoin(gotCoin);
    }

    /// <summary>
    /// Gives 3 at the minimum move count and one fewer per extra move, never below 1: with 4 lines,
    /// 4 moves give 3, 5 give 2, 6 or more give 1. GameGrid.ShowHint counts each hint as a move.
    /// </summary>
    public static int GetRate()
    {
        return Mathf.Clamp(MinMoveCount + 3 - CurrentMoveCount, 1, 3);
    }
}
