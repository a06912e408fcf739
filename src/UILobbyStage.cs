/*
 * Stage list for the current pack, rebuilt on each LOBBY_STAGE event: old divisions and their
 * items go back through ObjectGenerator, then the pack's stages are grouped into divisions of
 * divCap (50) each.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class UILobbyStage : MonoBehaviour
{
    private static int divCap = 50;

    [SerializeField] private UILobbyStageDiv DivPrefab;

    [SerializeField] private Transform root;

    private List<UILobbyStageDiv> divList;

    protected void Awake()
    {
        // Created before the listener is added, so the handler finds a list to work on.
        divList = new List<UILobbyStageDiv>();
        EventManager.Instance.On(EVENT_TYPE.LOBBY_STAGE, OnSetupDiv);
    }

    protected void OnDestroy()
    {
        EventManager.Instance.Off(EVENT_TYPE.LOBBY_STAGE, OnSetupDiv);
    }

    void OnSetupDiv(EVENT_TYPE eventType, Component s, object p)
    {
        ClearDiv();
        StageData packData = GameDataLoader.Instance.GetCurrentPack();
        for (int i = 0; i < packData.stageList.Count; i++)
        {
            // A new division starts every 50 stages, the first labelled FREE and later ones
            // PREMIUM: 120 stages give 0-49 FREE, then 50-99 and 100-119 PREMIUM.
            if (i % divCap == 0)
            {
                divList.Add(CreateDiv().SetDivText((i==0)?"FREE":"PREMIUM"));
            }
            // Each stage goes into the newest division, with its zero-based index as the order,
            // which the button shows as order + 1.
            divList[divList.Count - 1].PushLevel(packData.stageList[i], i);
        }
    }
    
    UILobbyStageDiv CreateDiv()
    {
        return ObjectGenerator.Instance.GenerateObject(DivPrefab.gameObject, root).GetComponent<UILobbyStageDiv>();
    }

    void ClearDiv()
    {
        foreach (var v in divList)
        {
            v.Clear();
            ObjectGenerator.Instance.UnActiveObject(v.gameObject);
        }
        divList.Clear();
    }
}
