/*
 * Turns game-screen button presses into EventManager events and keeps the previous, next and undo
 * buttons in step with what is available. Back also starts the lobby load directly, and next
 * applies the same level-50 shop gate as GameMain's clear popup. Each UPDATE_GAME_UI refreshes the
 * buttons and passes on UPDATE_STAGE_UI.
 */
using UnityEngine.UI;
using UnityEngine;

public class GameUI : MonoBehaviour
{
    [SerializeField]
    Sprite[] btnSprites;
    [SerializeField]
    Button prevButton;
    [SerializeField]
    Button nextButton;
    [SerializeField]
    Button undoButton;

    #region button events
    public void OnButtonBack()
    {
        // BTN_BACK listeners are notified before the lobby scene load starts.
        MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.BTN_BACK, this);
        MonoSingleton<SceneControlManager>.Instance.LoadSceneAsync(SceneType.Lobby, LoadingType.None);
        SceneLobby.UpdateLobby();
    }

    public void OnButtonReset()
    {
        MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.BTN_RESET, this);
    }

    public void OnButtonUndo()
    {
        MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.UNDO_DRAW, this);
    }

    public void OnButtonHint()
    {
        MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.BTN_HINT, this);
    }

    public void OnButtonSetting()
    {
        MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.BTN_SETTING, this);
    }

    public void OnButtonLevelNext()
    {
        if(MonoSingleton<GameDataLoader>.Instance.IsNextAvailable())
        {
            Debug.Log(GameMain.GetCurrentLevelIndex());
            Debug.Log(MonoSingleton<PlayerDataManager>.Instance.IsPremiumPack(GameMain.GetCurrentPackIndex()));
            // At level index 50 in a pack that is not premium, this goes back to the lobby and
            // opens the shop instead of advancing.
            if (GameMain.GetCurrentLevelIndex() == 50 && !MonoSingleton<PlayerDataManager>.Instance.IsPremiumPack(GameMain.GetCurrentPackIndex()))
            {
                OnButtonBack();
                MonoSingleton<PopupManager>.Instance.Open(PopupType.PopupShop);
            }
            else
                MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.BTN_LEVEL_NEXT, this);
        }
    }

    public void OnButtonLevelPrev()
    {
        // Does nothing when there is no previous level.
        if(MonoSingleton<GameDataLoader>.Instance.IsPrevAvailable())
            MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.BTN_LEVEL_PREV, this);
    }

    public void OnUpdateUI(EVENT_TYPE e, Component s, System.Object p)
    {
        UpdateUIStatus();
        MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.UPDATE_STAGE_UI, this,
             null);
    }

    void UpdateUIStatus()
    {
        prevButton.interactable = MonoSingleton<GameDataLoader>.Instance.IsPrevAvailable();
        nextButton.interactable = MonoSingleton<GameDataLoader>.Instance.IsNextAvailable();
        undoButton.interactable = Drawer.IsUndoAble();

        // btnSprites needs at least two entries: index 0 for an enabled button and 1 for a
        // disabled one.
        prevButton.image.sprite = btnSprites[prevButton.interactable ? 0 : 1];
        nextButton.image.sprite = btnSprites[nextButton.interactable ? 0 : 1];
        undoButton.image.sprite = btnSprites[undoButton.interactable ? 0 : 1];
    }
    #endregion

    protected void Start()
    {
        // Sets the buttons once before the first UPDATE_GAME_UI arrives.
        UpdateUIStatus();
        MonoSingleton<EventManager>.Instance.On(EVENT_TYPE.UPDATE_GAME_UI, OnUpdateUI);
    }

    protected void OnDestroy()
    {
        MonoSingleton<EventManager>.Instance.Off(EVENT_TYPE.UPDATE_GAME_UI, OnUpdateUI);
    }

}
