// Replacement for DOTween: writes the tweened value.
namespace DG.Tweening
{
    public delegate void DOSetter<in T>(T pNewValue);
}
