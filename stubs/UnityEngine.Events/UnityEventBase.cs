// Stand-in for the Unity engine: an event with saved listeners (copied by Instantiate) and runtime ones.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        [SerializeField] private List<PersistentCall> m_Calls = new List<PersistentCall>();

        /// <summary>
        /// Saves a call to a method of an engine object, as wiring it in a scene or prefab does.
        /// </summary>
        public void AddPersistentListener(UnityAction call)
        {
            if (!(call.Target is Object target)) throw new ArgumentException("A saved listener needs an engine object as its target");
            m_Calls.Add(new PersistentCall { m_Target = target, m_MethodName = call.Method.Name });
        }

        protected void InvokePersistent(object argument)
        {
            foreach (var call in m_Calls.ToArray()) call.Invoke(argument);
        }
    }
}
