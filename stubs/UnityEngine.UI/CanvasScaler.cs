// Stand-in for the Unity engine: the canvas scaling settings; the host sets the canvas scale itself.
namespace UnityEngine.UI
{
    public class CanvasScaler : MonoBehaviour
    {
        public Vector2 referenceResolution = new Vector2(800, 600);
        public float matchWidthOrHeight;
    }
}
