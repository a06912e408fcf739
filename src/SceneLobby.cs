/*
 * Lobby controller with three screens: a STATE's int value indexes lobbyElement, and ChangeState
 * activates just that element and shows the top bar only on MAIN. Navigation runs through
 * EventManager. Handlers are added in Start and removed in OnDestroy, and the static helpers
 * dispatch events or load the game scene. Back from pack selection returns to MAIN; back from
 * stage selection re-dispatches LOBBY_PACK instead of changing state directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class SceneLobby : SceneClass
{
    /// <summary>
    /// Order must match lobbyElement: element 0 is the main screen, 1 pack selection, 2 stage
    /// selection.
    /// </summary>
    public enum STATE
    {
        MAIN = 0,
        SELECT_PACK = 1,
        SELECT_STAGE = 2,
    }

    [SerializeField] private GameObject[] lobbyElement;

    /// <summary>
    /// Static, so State can be read without an instance and keeps its last value after this
    /// component is destroyed.
    /// </summary>
    private static STATE state;

    public static STATE State => state;

    public static void UpdateLobby()
    {
        EventManager.Instance.DispatchEvent(EVENT_TYPE.LOBBY_STAGE);
    }

    public static void OnPressGameStartButton()
    {
        EventManager.Instance.DispatchEvent(EVENT_TYPE.LOBBY_PACK);
    }

    public static void OnPressUIStageItem()
    {
        SceneControlManager.Instance.LoadSceneAsync(SceneType.Game);
    }

    protected override void Start()
    {
        EventManager.Instance.On(EVENT_TYPE.LOBBY_BACK, OnBack);
        EventManager.Instance.On(EVENT_TYPE.LOBBY_PACK, OnSelectPack);
        EventManager.Instance.On(EVENT_TYPE.LOBBY_STAGE, OnSelectStage);
        EventManager.Instance.On(EVENT_TYPE.LOBBY_START_STAGE, OnStartStage);
        StartCoroutine(ChangeState(STATE.MAIN));
    }

    protected void OnDestroy()
    {
        EventManager.Instance.Off(EVENT_TYPE.LOBBY_BACK, OnBack);
        EventManager.Instance.Off(EVENT_TYPE.LOBBY_PACK, OnSelectPack);
        EventManager.Instance.Off(EVENT_TYPE.LOBBY_STAGE, OnSelectStage);
        EventManager.Instance.Off(EVENT_TYPE.LOBBY_START_STAGE, OnStartStage);
    }

    private void OnSelectPack(EVENT_TYPE eventType, Component sender, object param)
    {
        StartCoroutine(ChangeState(STATE.SELECT_PACK));
    }

    private void OnStartStage(EVENT_TYPE eventType, Component sender, object param)
    {
        SceneControlManager.Instance.LoadSceneAsync(SceneType.Game,LoadingType.None);
    }

    private void OnSelectStage(EVENT_TYPE eventType, Component sender, object param)
    {
        StartCoroutine(ChangeState(STATE.SELECT_STAGE));
    }

    private void OnBack(EVENT_TYPE eventType, Component sender, object param)
    {
        // On MAIN, back does nothing.
        if (state == STATE.SELECT_PACK)
        {
            StartCoroutine(ChangeState(STATE.MAIN));
        }
        else if (state == STATE.SELECT_STAGE)
        {
            // Going through the event also reaches the other LOBBY_PACK listeners, such as
            // UILobbyPack, which refreshes its pack items.
            EventManager.Instance.DispatchEvent(EVENT_TYPE.LOBBY_PACK, this);
        }
    }

    private IEnumerator ChangeState(STATE state)
    {        
        // The parameter hides the static field, hence the class-qualified name.
        SceneLobby.state = state;
        EventManager.Instance.DispatchEvent(state == STATE.MAIN ? EVENT_TYPE.SHOW_TOP_UI : EVENT_TYPE.HIDE_TOP_UI, this);
        for (int i = 0; i < lobbyElement.Length; ++i)
        {
            // Example: SELECT_STAGE (2) activates lobbyElement[2] and deactivates every other
            // element.
            lobbyElement[i].SetActive(i == (int)state);
        }
        yield return null;
    }

    private void InitUIPackElement()
    {
    }
}
