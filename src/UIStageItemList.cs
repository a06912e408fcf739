/*
 * Stage button: SetState records the stage and state, picks the body sprite by state, shows a
 * one-based number and shows three stars for cleared stages. A press is ignored while LOCKED;
 * otherwise it sets the current level and dispatches LOBBY_START_STAGE, which SceneLobby answers
 * by loading the Game scene.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIStageItemList : MonoBehaviour
{
    /// <summary>
    /// These values index bodySprites, so its sprites must follow this order.
    /// </summary>
    public enum STATE
    {
        LOCKED = 0,
        CLEARED = 1,
        NEXT = 2
    }

    [SerializeField] private Image[] starImage;

    [SerializeField] private Sprite[] bodySprites;

    [SerializeField] private Sprite[] starSprites;

    [SerializeField] private Text levelText;

    [SerializeField] private Image bodyImage;

    private STATE state;

    private Stage stage;

    public UIStageItemList SetState(Stage stage,STATE state,int level, int rate = 0)
    {
        this.stage = stage;
        this.state = state;
        bodyImage.sprite = bodySprites[(int)state];
        levelText.text = (level + 1).ToString();

        for (int i = 0; i < 3; ++i)
        {
            starImage[i].gameObject.SetActive(state == STATE.CLEARED);
            // Filled stars come first: rate 2 gives starSprites[0] to stars 0 and 1 and
            // starSprites[1] to star 2.
            starImage[i].sprite = (rate > i)?starSprites[0]:starSprites[1];
        }
        return this;
    }

    protected void OnPressEvent()
    {
        if (state == STATE.LOCKED) return;
        GameDataLoader.Instance.SetCurrentLevel(stage.LevelIndex);
        EventManager.Instance.DispatchEvent(EVENT_TYPE.LOBBY_START_STAGE, this, stage);
    }

    protected void Start()
    {
        GetComponentInChildren<Button>().onClick.AddListener(OnPressEvent);
    }
}
