// Stand-in for the Unity engine: a UI label.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public string text = "";
    }
}
