/*
 * Refreshes the level, pack name, current-versus-minimum move count and best move count texts
 * whenever an UPDATE_STAGE_UI event is dispatched.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageInfoUI : MonoBehaviour
{
    [SerializeField] private Text levelText;
    [SerializeField] private Text packNameText;
    [SerializeField] private Text currentMoveCountText;
    [SerializeField] private Text bestMoveCountText;

    protected void Awake()
    {
        MonoSingleton<EventManager>.Instance.On(EVENT_TYPE.UPDATE_STAGE_UI, OnUpdateUI);
    }
    protected void OnDestroy()
    {
        MonoSingleton<EventManager>.Instance.Off(EVENT_TYPE.UPDATE_STAGE_UI, OnUpdateUI);
    }
    /// <summary>
    /// The sender and payload are ignored, and all values are read from GameMain. Example: 3 moves
    /// against a minimum of 5 shows "Move : 3/5".
    /// </summary>
    private void OnUpdateUI(EVENT_TYPE eventType, Component s, object p)
    {
        levelText.text = "LEVEL " + GameMain.GetCurrentLevelIndex();
        packNameText.text = GameMain.GetCurrentPackName();
        currentMoveCountText.text = "Move : " +GameMain.CurrentMoveCount+ "/" + GameMain.MinMoveCount;
        bestMoveCountText.text = "Best : " + GameMain.GetCurentStageBestMoveCount();
    }
}
