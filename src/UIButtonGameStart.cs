/*
 * Hooks the first Button found on this object or its children to
 * SceneLobby.OnPressGameStartButton.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIButtonGameStart : MonoBehaviour
{
    protected void Start()
    {
        GetComponentInChildren<Button>().onClick.AddListener(SceneLobby.OnPressGameStartButton);
    }
}
