// Stand-in for the Unity engine: a UI control that can be made non-interactable.
namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        [SerializeField] private Image m_Image;

        public Image image { get => m_Image; set => m_Image = value; }
    }
}
