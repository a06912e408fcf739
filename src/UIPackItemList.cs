/*
 * Pack card: SetData stores the pack, derives its index and a maximum of three stars per stage,
 * and fills its texts. OnUpdate rereads PlayerDataManager for the lock icon, star count and gauge
 * width; the layout also calls it on LOBBY_PACK. Pressing opens the stage list for an available
 * pack, and otherwise an unlock popup or a notice.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIPackItemList : MonoBehaviour
{
    [SerializeField] RectTransform rect;

    [SerializeField] Sprite[] packSprites;

    [SerializeField] Image packImage;

    [SerializeField] Text packNameText;

    [SerializeField] Text packDiscText;

    [SerializeField] GameObject locker;

    [SerializeField] Text starRateText;

    [SerializeField] RectTransform gaugeBarImage;

    private static float gaugeWidth = 350.7f;

    private static float gaugeHeight = 79f;

    private StageData data;

    private int PackIndex { 
        get; 
        set; }

    private int MaxRate
    {
        get;
        set;
    }
    private int CurrentRate
    {
        get;
        set;
    }

    public bool IsLocked
    {
        get;
        private set;
    }

    protected void Start()
    {
        // The listener is added in Start, after the layout has already called SetData.
        GetComponentInChildren<Button>().onClick.AddListener(OnPressEvent);
    }

    public void SetData(StageData data)
    {
        this.data = data;
        PackIndex = GameOption.GetPackIndex(this.data.PackId);
        // Example: 40 stages give 120.
        MaxRate = (data.stageList.Count) * 3;
        packNameText.text = data.PackId.ToString();
        packDiscText.text = Pack.GetPackDiscription(PackIndex);
        SetGauge();
        OnUpdate();
    }

    public void OnUpdate()
    {
        locker.SetActive(!PlayerDataManager.Instance.IsPackAvailable(PackIndex));
        CurrentRate = PlayerDataManager.Instance.GetLevelRateSum(PackIndex);
        starRateText.text = CurrentRate.ToString() + "/" + MaxRate.ToString();

        // Width is the earned share of 350.7: 30 of 120 stars gives about 87.7. Any non-zero width
        // is raised to at least 82, so 5 of 120 (14.6) shows 82, while zero stars keep width 0.
        var width = gaugeWidth * PlayerDataManager.Instance.GetLevelRateSum(PackIndex) / MaxRate;
        if (width != 0)
        {
            width = Mathf.Clamp(width, 82, gaugeWidth);
        }
        gaugeBarImage.sizeDelta = new Vector2(width, gaugeHeight);
    }
    
    protected void OnPressEvent()
    {
        if (PlayerDataManager.Instance.IsPackAvailable(PackIndex))
        {
            // The pack is set before dispatching, since UILobbyStage's LOBBY_STAGE handler reads
            // GetCurrentPack.
            GameDataLoader.Instance.SetCurrentPack(PackIndex);
            EventManager.Instance.DispatchEvent(EVENT_TYPE.LOBBY_STAGE, this, data);
        }
        else
        {
            // Unlockable packs open PopupPack; otherwise the notice shows price minus current
            // coins, e.g. price 100 with 70 coins shows 30.
            if (Pack.IsPackUnlockAble(PackIndex))
            {
                (PopupManager.Instance.Open(PopupType.PopupPack) as PopupPack).SetData(PackIndex);
            }
            else
            {
                (PopupManager.Instance.Open(PopupType.PopupNotice) as PopupNotice).SetNoticeDesc("You need more " + (Pack.GetPackPrice(PackIndex) - PlayerDataManager.Instance.Coin).ToString() + " stars to unlock pack");
            }
        }
    }
    
    private void SetGauge()
    {
    }
    
}
