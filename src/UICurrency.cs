/*
 * Shows PlayerDataManager's coin count, set in Awake and rewritten on every UPDATE_CURRENCY_UI
 * event.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICurrency : MonoBehaviour
{
    [SerializeField]
    protected Text currencyText;
    protected void Awake()
    {
        EventManager.Instance.On(EVENT_TYPE.UPDATE_CURRENCY_UI, OnUpdate);

        currencyText.text = PlayerDataManager.Instance.Coin.ToString();
    }

    void OnUpdate(EVENT_TYPE e,Component s, object p)
    {
        currencyText.text = PlayerDataManager.Instance.Coin.ToString();
    }
}
