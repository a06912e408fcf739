// Stand-in for the Unity engine: a component that can be switched on and off.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        [SerializeField] private bool m_Enabled = true;

        /// <summary>
        /// On a live active object, switching sends OnEnable or OnDisable.
        /// </summary>
        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                Engine.EnabledChanged(this);
            }
        }

        public bool isActiveAndEnabled => m_Enabled && gameObject.activeInHierarchy;
    }
}
