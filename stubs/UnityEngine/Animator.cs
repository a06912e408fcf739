// Stand-in for the Unity engine: plays named states whose lengths the host gives; nothing animates.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        [SerializeField] private List<string> m_States = new List<string>();
        [SerializeField] private List<float> m_Lengths = new List<float>();
        private string current;

        /// <summary>
        /// Host side: a state and the length of its clip.
        /// </summary>
        public void AddState(string stateName, float length)
        {
            m_States.Add(stateName);
            m_Lengths.Add(length);
        }

        public void Play(string stateName) => current = stateName;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            int i = m_States.IndexOf(current);
            return new AnimatorStateInfo { length = i < 0 ? 0 : m_Lengths[i] };
        }
    }
}
