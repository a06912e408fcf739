// Replacement for DOTween: the easing curves the scripts use.
namespace DG.Tweening
{
    public enum Ease
    {
        Unset,
        Linear,
        OutQuad,
        OutCirc,
        OutBack
    }
}
