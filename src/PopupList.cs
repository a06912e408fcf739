using UnityEngine;

/// <summary>
/// Holds the popup prefabs, each named as its PopupType.
/// </summary>
public class PopupList : MonoSingleton<PopupList>
{
    [SerializeField] private GameObject[] popupPrefabs;

    /// <summary>
    /// Null when no prefab carries the type's name.
    /// </summary>
    public GameObject GetPopup(PopupType type)
    {
        foreach (var popup in popupPrefabs)
        {
            if (popup.name == type.ToString())
                return popup;
        }
        return null;
    }
}
