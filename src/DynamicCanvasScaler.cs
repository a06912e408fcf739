/*
 * Keeps the sibling CanvasScaler on UIManager's reference resolution. When isDynamicScale is set,
 * it also picks width or height matching at start and on each UIManager orientation event,
 * depending on whether the screen is wider than the reference aspect. It also converts screen and
 * viewport positions into canvas-rect units.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasScaler))]
public class DynamicCanvasScaler : MonoBehaviour
{
    [SerializeField] private bool isDynamicScale = true;

    private CanvasScaler scaler;

    private RectTransform RT;

    private void Awake()
    {
        scaler = GetComponent<CanvasScaler>();
        RT = GetComponent<RectTransform>();
        scaler.referenceResolution = UIManager.Instance.referenceResolution;

        if (isDynamicScale)
        {
            // Subscribed here and removed in OnDestroy under the same flag, so a destroyed scaler
            // is not called back.
            UIManager.Instance.eventOrientation += SetResolution;
            SetResolution(UIManager.Instance.CurrentOrientationLandscapeOrPortrait);
        }
    }

    private void OnDestroy()
    {
        if (isDynamicScale) UIManager.Instance.eventOrientation -= SetResolution;
    }

    private void SetResolution(ScreenOrientation orientation)
    {
        var referenceRatio = scaler.referenceResolution.x / scaler.referenceResolution.y;
        var currentRatio = (float)Screen.width / Screen.height;

        // Example: a 1080x1920 reference gives 0.5625; a 1920x1080 screen (1.78) is wider, so
        // height is matched, while a 1080x2400 screen (0.45) matches width.
        if (currentRatio > referenceRatio)
        {
            scaler.matchWidthOrHeight = 1f;
        }
        else
        {
            scaler.matchWidthOrHeight = 0f;
        }
    }
    /// <summary>
    /// 스크린 위치 -> 피봇이 중앙일때 로컬위치 변환
    /// </summary>
    /// <param name="screenPos"></param>
    /// <returns></returns>
    public Vector2 ScreenToCansvasPos(Vector2 screenPos)
    {
        // The screen position becomes a 0..1 fraction, then is scaled by the rect: (540, 960) on a
        // 1080x1920 screen gives (0.5, 0.5), half the rect's width and height.
        Vector2 viewportPosition = new Vector2(screenPos.x / Screen.width, screenPos.y / Screen.height);
        return new Vector2(RT.rect.width, RT.rect.height) * viewportPosition;
    }
    /// <summary>
    /// 뷰포트 위치 -> 피봇이 중앙일때 로컬위치 변환
    /// </summary>
    /// <param name="viewportPos"></param>
    /// <returns></returns>
    public Vector2 ViewPortToCansvasPos(Vector2 viewportPos)
    {
        return new Vector2(RT.rect.width, RT.rect.height) * viewportPos;
    }
}
