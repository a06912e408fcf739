/*
 * Fades a CanvasGroup loading overlay in and out at 5 alpha per second, about 0.2 seconds per
 * fade. One coroutine handle is kept, and each show or hide stops the running fade before starting
 * its own, so two fades never run together. The isFadingOut flag lets ShowLoading take over an
 * overlay that is still fading out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoSingleton<Loading>
{
	[SerializeField] private CanvasGroup loadingUI;

	[SerializeField] private Text loadingText;
	
	private IEnumerator loadingFadeCoroutine;

	private bool isFadingOut;
	
	public void ShowLoading(string msg = "")
	{
		// The message is updated even when the overlay is already showing.
		loadingText.text = msg;

		// An overlay that is fading out is still active, and is faded in again.
		if (loadingUI.gameObject.activeInHierarchy && !isFadingOut)
			return;

		isFadingOut = false;
		if (loadingFadeCoroutine != null)
			StopCoroutine(loadingFadeCoroutine);

		loadingFadeCoroutine = FadeInLoading();
		StartCoroutine(loadingFadeCoroutine);
	}

	IEnumerator FadeInLoading()
	{
		loadingUI.gameObject.SetActive(true);
		loadingUI.alpha = 0;
		while (loadingUI.alpha < 1)
		{
			loadingUI.alpha += Time.deltaTime * 5;
			yield return null;
		}
	}

	public void HideLoading()
	{
		if (!loadingUI.gameObject.activeInHierarchy)
			return;

		if (loadingFadeCoroutine != null)
			StopCoroutine(loadingFadeCoroutine);

		isFadingOut = true;
		loadingFadeCoroutine = FadeOutLoading();
		StartCoroutine(loadingFadeCoroutine);
	}

	IEnumerator FadeOutLoading()
	{
		loadingUI.gameObject.SetActive(true);
		while (loadingUI.alpha > 0)
		{
			loadingUI.alpha -= Time.deltaTime * 5;
			yield return null;
		}
		// The object is deactivated only after alpha reaches 0, so a fade-out that gets stopped
		// leaves the overlay active.
		loadingUI.gameObject.SetActive(false);
	}

}
