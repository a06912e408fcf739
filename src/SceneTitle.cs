using UnityEngine;

/// <summary>
/// Title scene entry; relies entirely on SceneClass.
/// </summary>
public class SceneTitle : SceneClass
{
    
}
