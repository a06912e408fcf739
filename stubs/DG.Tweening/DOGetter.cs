// Replacement for DOTween: reads the tweened value.
namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
}
