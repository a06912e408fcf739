/*
 * Base component for each scene's root. On Awake it registers itself and its type as
 * SceneControlManager's current scene, so the last scene to wake becomes current. On Escape it
 * closes the top popup or, with none open, calls OnPressEscapeButton.
 */
using UnityEngine;

public class SceneClass : MonoBehaviour
{
    public SceneType sceneType;

    protected virtual void Awake()
    {
        MonoSingleton<SceneControlManager>.Instance.currentScene = this;
        MonoSingleton<SceneControlManager>.Instance.currentSceneType = sceneType;
    }

    protected virtual void Start()
    {
    }

    public virtual void OnSceneHide()
    {

    }

    public virtual void OnSceneLoadComplete()
    {

    }

    /// <summary>
    /// 통화 UI가 있는 캔버스를 Popup의 바로 밑으로 배치합니다.
    /// 왜냐면 씬마다 Canvas의 sortingOrder가 달라
    /// 팝업 후면 배경이 앞으로 나오기 때문이죠.
    /// </summary>
    public virtual void SetCurrencyLayer()
    {

    }

    public virtual void OnPressEscapeButton()
    {

    }

    public virtual void OnSceneShow()
    {
        SetCurrencyLayer();
    }

	protected virtual void Update()
	{
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            bool existPopup = MonoSingleton<PopupManager>.Instance.GetCurrentPopupType() != PopupType.PopupNone;

            // With a popup open that disallows back-button closing, Escape does nothing at all.
            if (existPopup && MonoSingleton<PopupManager>.Instance.GetCurrentPopup().canBackButtonClose == true)
            {
                MonoSingleton<PopupManager>.Instance.GetCurrentPopup().OnPopupClose();
            }

            if (!existPopup)
                OnPressEscapeButton();
        }
    }
}
