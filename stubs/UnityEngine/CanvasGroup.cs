// Stand-in for the Unity engine: the alpha of a UI branch.
namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
    }
}
