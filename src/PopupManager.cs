/*
 * Keeps open popups on a stack with the topmost on top. Open spawns the popup's prefab from
 * PopupList through ObjectGenerator, hides the previous top unless the new popup may overlap it,
 * pushes the new popup and moves the back-blocking panel under it. Close pops and destroys the top
 * popup and reshows the one beneath. Both first refresh the current scene's currency layer.
 */
using System.Collections.Generic;
using UnityEngine;

public class PopupManager : MonoSingleton<PopupManager>
{
    [SerializeField]
    PopupList popupListPrefab;

    [SerializeField]
    DynamicCanvasScaler canvasScaler;

    [SerializeField]
    Transform popupParent;

    [SerializeField]
    Transform backBlockPanel;

    Stack<Popup> openedPopupList = new Stack<Popup>();

    public override void Awake()
    {
        base.Awake();

        // Spawns the PopupList that Open later queries through its singleton.
        MonoSingleton<ObjectGenerator>.Instance.GenerateObject(popupListPrefab.gameObject, this.transform);
    }

	public Popup Open(PopupType type, System.Action closeEvent = null)
	{
		MonoSingleton<SceneControlManager>.Instance.currentScene.SetCurrencyLayer();

		GameObject go = MonoSingleton<PopupList>.Instance.GetPopup(type);

		Popup popup = MonoSingleton<ObjectGenerator>.Instance.GenerateObject(go, popupParent).GetComponent<Popup>();
		popup.type = type;
		popup.closeEvent = closeEvent;

		if (popup.isPlayOpenSound == true) popup.PlayOpenSound();

		popup.GetComponent<RectTransform>().sizeDelta = go.transform.GetComponent<RectTransform>().sizeDelta;

		if (popup.canOverlapPopup == false && openedPopupList.Count > 0)
		{
			openedPopupList.Peek().gameObject.SetActive(false);
		}

		openedPopupList.Push(popup);

		// 팝업이 열려있으면 백블럭에 블러 처리를 해줌
		SetBackBlockBlur();

		popup.OnPopupShow();
		popup.PlayOpenAnimation();

		return popup;
	}
	
	/// <summary>
	/// Ends because each Close pops one entry.
	/// </summary>
	public void CloseAllPopup()
	{
		while (openedPopupList.Count > 0)
			Close();
	}

	public void Close()
	{
		if (openedPopupList.Count == 0) return;

        MonoSingleton<SceneControlManager>.Instance.currentScene.SetCurrencyLayer();
        Popup popup = openedPopupList.Pop();
        
		// 팝업이 중첩되어 같이 열려 있을 경우
		// 팝업을 지운 뒤 활성화를 해줌
		if(openedPopupList.Count > 0)
        {
			// The popup below is reactivated and replays its open animation only if the closed
			// popup had hidden it, but its OnPopupShow runs either way.
			if (popup.canOverlapPopup == false)
			{
                GetCurrentPopup().gameObject.SetActive(true);
                GetCurrentPopup().PlayOpenAnimation();
			}
            GetCurrentPopup().OnPopupShow();
        }

        // Destroyed rather than handed back to ObjectGenerator, so a later Open never reuses this
        // instance.
        Destroy(popup.gameObject);

		// 팝업이 열려있으면 백블럭에 적용
		SetBackBlockBlur();
	}

	private void SetBackBlockBlur()
	{
		// 오픈된 팝업이 없을 때
		if (openedPopupList.Count == 0)
		{
			backBlockPanel.gameObject.SetActive(false);
		}
		// 오픈된 팝업이 있을 때
		else
		{
			backBlockPanel.gameObject.SetActive(true);

			// 백블럭이 가장 상위 팝업의 바로 아래 자식으로 들어가도록
			backBlockPanel.transform.SetSiblingIndex(openedPopupList.Count - 1);

			MonoSingleton<BackBlocking>.Instance.SetBackBlock(GetCurrentPopup());
		}

		
	}

	/// <summary>
	/// 현재 오픈 된 팝업들 중 가장 상위에 있는 팝업을 반환합니다. (Peek 방식)
	/// </summary>
	public Popup GetCurrentPopup()
	{
		if (openedPopupList.Count > 0)
			return openedPopupList.Peek();
		else
			return null;

		// 팝업이 없을 경우 null을 리턴
	}

	public PopupType GetCurrentPopupType()
	{
		if (openedPopupList.Count > 0)
			return openedPopupList.Peek().type;
		else
			return PopupType.PopupNone;
	}

	public DynamicCanvasScaler GetCanvasScaler()
	{
		return canvasScaler;
	}

    public void CloseByBackBlock()
    {
        // Does nothing when the stack is empty or the top popup disallows back-block closing;
        // otherwise the popup's own close routine takes over.
        if (openedPopupList.Count == 0 || GetCurrentPopup().useBackBlockClose == false)
            return;

        GetCurrentPopup().OnPopupClose();
    }
}
