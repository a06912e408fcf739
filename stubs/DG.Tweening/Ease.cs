// Replacement for DOTween: the easing curves the scripts use.
namespace DG.Tweening
{
    public enum Ease
    {
        OutQuad,
        OutCirc,
        OutBack
    }
}
