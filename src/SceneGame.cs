/*
 * On scene show, dispatches START_GAME through EventManager with this scene as sender.
 */
using UnityEngine;
using UnityEngine.Events;

public class SceneGame : SceneClass
{
    public override void OnSceneShow()
    {
        EventManager.Instance.DispatchEvent(EVENT_TYPE.START_GAME, this);
    }
}
