/*
 * Holds pack items: CreatePackItem spawns one under content through ObjectGenerator, gives it its
 * StageData and keeps it so UpdateItems can call OnUpdate on each.
 */
using System.Collections.Generic;
using UnityEngine;

public class UILobbyPackLayout : MonoBehaviour
{
    [SerializeField] private GameObject LastElementPrefab;

    [SerializeField] private UIPackItemList ItemPrefab;

    [SerializeField] private Transform content;

    List<UIPackItemList> itemList = new List<UIPackItemList>();

    public void CreatePackItem(StageData data)
    {
        var item = ObjectGenerator.Instance.GenerateObject(ItemPrefab.gameObject,content).GetComponent<UIPackItemList>();
        item.SetData(data);
        itemList.Add(item);
    }

    public void CreateLastElement()
    {
        // The trailing element is not kept in itemList, so UpdateItems never touches it.
        ObjectGenerator.Instance.GenerateObject(LastElementPrefab.gameObject, content);
    }

    protected void Awake()
    {
    }

	public void UpdateItems()
    {
        foreach (var v in itemList)
        {
            v.OnUpdate();
        }
    }
}
