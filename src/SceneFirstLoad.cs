/*
 * First scene: after the base start-up it runs TestMode, which yields a zero-second wait and then
 * asks SceneControlManager to load the Editor scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SceneFirstLoad : SceneClass
{
    protected override void Start()
    {
        base.Start();
        StartCoroutine(TestMode());
    }

    IEnumerator TestMode()
    {
        yield return new WaitForSeconds(0f);
        SceneControlManager.Instance.LoadSceneAsync(SceneType.Editor);
    }

    IEnumerator GameMode()
    {
        yield return new WaitForSeconds(0f);
        SceneControlManager.Instance.LoadSceneAsync(SceneType.Lobby);
    }
}
