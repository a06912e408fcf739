/*
 * One labelled division of stage buttons: PushLevel asks GetState how the stage stands for the
 * player and spawns a button in that state, with the saved star rate for cleared stages. It
 * records each button so Clear can hand all of them back to ObjectGenerator.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class UILobbyStageDiv : MonoBehaviour
{
    [SerializeField] private Text divText;

    [SerializeField] private UIStageItemList levelBallPrefab;

    /// <summary>
    /// Created in Awake; PushLevel and Clear rely on it.
    /// </summary>
    private List<GameObject> spawned;

    /// <summary>
    /// Returns this so a division can be created, labelled and stored in one expression.
    /// </summary>
    public UILobbyStageDiv SetDivText(string content) { divText.text = content; return this; }

    public void PushLevel(Stage stage,int order)
    {
        UIStageItemList.STATE state = GetState(stage);

        if (state == UIStageItemList.STATE.CLEARED)
        {
            int packIndex = GameOption.GetPackIndex(stage.PackId);
            // Level data is read here only for CLEARED, where GetState has already found it
            // non-null.
            spawned.Add(CreateLevelBallItem().SetState(stage,state, order, PlayerDataManager.Instance.GetLevelData(packIndex, stage.level).rate).gameObject);
        }
        else
        {
            spawned.Add(CreateLevelBallItem().SetState(stage, state, order).gameObject);
        }
    }

    public void Clear()
    {
        foreach (var v in spawned)
        {
            ObjectGenerator.Instance.UnActiveObject(v);
        }
        spawned.Clear();
    }

    protected void Awake()
    {
        spawned = new List<GameObject>();
    }

    UIStageItemList CreateLevelBallItem()
    {
        return ObjectGenerator.Instance.GenerateObject(levelBallPrefab.gameObject, transform).GetComponent<UIStageItemList>();
    }

    UIStageItemList.STATE GetState(Stage stage)
    {
        // Checks in order: a pack that is not available gives LOCKED, and saved data for the level
        // gives CLEARED. A cleared previous level gives NEXT up to level 50, and above 50 only in
        // a premium pack; otherwise only level 1 is NEXT. Example: level 51 after a cleared 50 in
        // a non-premium pack is LOCKED.
        int index = GameOption.GetPackIndex(stage.PackId);
        if (PlayerDataManager.Instance.IsPackAvailable(index))
        {
            if (PlayerDataManager.Instance.GetLevelData(index, stage.level) != null)
            {
                return UIStageItemList.STATE.CLEARED;
            }
            else if (PlayerDataManager.Instance.GetLevelData(index, stage.level - 1) != null)
            {
                if (stage.level <= 50) return UIStageItemList.STATE.NEXT;
                else if (!PlayerDataManager.Instance.IsPremiumPack(index)) return UIStageItemList.STATE.LOCKED;
                return UIStageItemList.STATE.NEXT;
            }
            else
            {
                if (stage.level == 1) return UIStageItemList.STATE.NEXT;
            }
        }
        return UIStageItemList.STATE.LOCKED;
    }
}
