/*
 * Pack-selection list: Start creates one layout under root and fills it with one pack item per
 * StageData in PackDataList, plus a trailing element. It then refreshes every layout's items on
 * each LOBBY_PACK event.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UILobbyPack : MonoBehaviour
{
    [SerializeField] UILobbyPackLayout PackLayoutPrefab;

    [SerializeField] private Transform root;

    List<UILobbyPackLayout> layoutList = new List<UILobbyPackLayout>();

    protected void Start()
    {
        var layout = CreatePackLayout();
        layoutList.Add(layout);

        foreach (StageData v in GameDataLoader.Instance.PackDataList)
        {
            layout.CreatePackItem(v);
        }
        // Created after all the pack items, following them under the layout's content.
        layout.CreateLastElement();

        EventManager.Instance.On(EVENT_TYPE.LOBBY_PACK, OnUpdate);
    }

    void OnUpdate(EVENT_TYPE e, Component s, object p)
    {
        foreach (var v in layoutList)
        {
            v.UpdateItems();
        }
    }

    UILobbyPackLayout CreatePackLayout()
    {
        return ObjectGenerator.Instance.GenerateObject(PackLayoutPrefab.gameObject, root).GetComponent<UILobbyPackLayout>();
    }
}
