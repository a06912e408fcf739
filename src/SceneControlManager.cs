/*
 * Switches scenes either directly or additively behind a loading screen, keeping earlier additive
 * scenes loaded but inactive in loadedScene so that returning to one only reactivates it. One load
 * runs at a time: loadSceneCoroutine is set while a load is in progress, and both load methods
 * return early while it is. Each newly loaded scene's SceneClass sets currentScene in its own
 * Awake, which the coroutine relies on after activation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneControlManager : MonoSingleton<SceneControlManager>
{
    public Scene lastLoadedScene;
    public Scene currentLoadedScene;

    public SceneClass currentScene;
    public List<SceneClass> loadedScene;

    public SceneType currentSceneType;
    public SceneType oldSceneType;

    [SerializeField]private SceneLoading sceneLoading;

    

    public void Start()
    {
        loadedScene = new List<SceneClass>();

        if (currentScene != null)
        {
            // Recorded so that a later load of the first scene reactivates it.
            loadedScene.Add(currentScene);
            currentScene.OnSceneShow();
        }
    }
    public void LoadScene(SceneType sceneType)
    {
        if (this.loadSceneCoroutine != null)
            return;

        oldSceneType = currentSceneType;
        currentSceneType = sceneType;

        currentScene.OnSceneHide();
        SceneManager.LoadScene(sceneType.ToString());
    }

    IEnumerator loadSceneCoroutine;
    public void LoadSceneAsync(SceneType sceneType, LoadingType loadType = LoadingType.Fade, float waitTime = 1)
    {
        if (this.loadSceneCoroutine != null)
            return;

        oldSceneType = currentSceneType;
        currentSceneType = sceneType;

        currentScene.OnSceneHide();
        loadSceneCoroutine = LoadSceneCoroutine(sceneType, loadType, waitTime);
        StartCoroutine(loadSceneCoroutine);
    }

    /// <summary>
    /// Leaving Game for Editor unloads Game and drops it from the list; any other switch only
    /// deactivates the outgoing scene's root.
    /// </summary>
    IEnumerator LoadSceneCoroutine(SceneType sceneType, LoadingType loadType, float waitTime = 1)
    {
        if (currentScene != null)
        {  
			// game -> editor일 경우 Game 씬을 언로드함
            if(oldSceneType == SceneType.Game && currentSceneType == SceneType.Editor)
			{
                SceneManager.UnloadSceneAsync("Game");
                loadedScene.Remove(loadedScene.Find(x => x.sceneType == SceneType.Game));
            }
            else
                currentScene.gameObject.SetActive(false);
        }

        // A scene that is already loaded is made active and its recorded SceneClass is shown
        // again, with no loading screen.
        if (SceneManager.GetSceneByName(sceneType.ToString()).isLoaded)
        {
            SceneManager.SetActiveScene(SceneManager.GetSceneByName(sceneType.ToString()));
            
            SceneClass cur = loadedScene.Find(x => x.sceneType == sceneType);
            cur.gameObject.SetActive(true);
            MonoSingleton<SceneControlManager>.Instance.currentScene = cur;
            this.loadSceneCoroutine = null;

            if (cur != null)
                cur.OnSceneShow();
            
            yield return null;
        }
        else
        {
            AsyncOperation async = SceneManager.LoadSceneAsync(sceneType.ToString(), LoadSceneMode.Additive);
            // Activation is held back until the loading screen is up, all popups are closed and
            // waitTime seconds have passed.
            async.allowSceneActivation = false;

            yield return StartCoroutine(sceneLoading.LoadingStart(loadType));

            MonoSingleton<PopupManager>.Instance.CloseAllPopup();
            yield return new WaitForSeconds(waitTime);

            async.allowSceneActivation = true;
            while (!async.isDone)
            {
                yield return null;
            }
            System.GC.Collect();
            yield return null;

            // By now currentScene is the new scene's SceneClass, set by its Awake during
            // activation.
            if (currentScene != null)
                currentScene.OnSceneShow();

            yield return StartCoroutine(sceneLoading.LoadingEnd(loadType));

            if(currentScene != null)
                currentScene.OnSceneLoadComplete();

            // Recorded so that a later switch back finds the scene already loaded.
            loadedScene.Add(currentScene);

            this.loadSceneCoroutine = null;
        }
    }
}
