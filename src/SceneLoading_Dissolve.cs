/*
 * Captures the current screen into a texture shown by a RawImage, and frees that texture when
 * loading ends.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class SceneLoading_Dissolve : MonoBehaviour
{
    private Texture2D loadingTexture;
    [SerializeField] private RawImage image;
    public void SetImageByScreenShot()
    {
        StartCoroutine(RecordFrame());
    }

    IEnumerator RecordFrame()
    {
        // ReadPixels needs the frame fully rendered, hence the end-of-frame wait.
        yield return new WaitForEndOfFrame();
        loadingTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        loadingTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        loadingTexture.Apply();

        image.texture = loadingTexture;
    }

    public void EndLoading()
    {
        Destroy(loadingTexture);
    }
}
