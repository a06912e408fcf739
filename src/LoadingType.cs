/// <summary>
/// SceneLoading indexes its animators by the member's value.
/// </summary>
public enum LoadingType
{
    None = 0,
    Fade = 1,
}
