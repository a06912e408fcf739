// Stand-in for the Unity engine: a listener saved with its event, as a target and a method name.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
    [Serializable]
    public class PersistentCall
    {
        [SerializeField] internal Object m_Target;
        [SerializeField] internal string m_MethodName;

        /// <summary>
        /// A method with one parameter gets the event argument; a destroyed target is skipped.
        /// </summary>
        internal void Invoke(object argument)
        {
            if (m_Target == null) return;
            var method = m_Target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.Name == m_MethodName && m.GetParameters().Length <= 1);
            try
            {
                method.Invoke(m_Target, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }
    }
}
