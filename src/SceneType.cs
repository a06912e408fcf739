/// <summary>
/// SceneControlManager loads a scene by the member's name.
/// </summary>
public enum SceneType
{
    FirstLoad,
    Lobby,
    Game,
    Editor,
}
