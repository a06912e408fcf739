// Replacement for DOTween: a callback without arguments.
namespace DG.Tweening
{
    public delegate void TweenCallback();
}
