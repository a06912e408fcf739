// Stand-in for the Unity engine: an event with one argument.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        /// <summary>
        /// Listeners cannot be removed in this stub, whereas Unity's events have RemoveListener.
        /// </summary>
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);

        public void Invoke(T0 arg0)
        {
            InvokePersistent(arg0);
            foreach (var listener in listeners.ToArray()) listener(arg0);
        }
    }
}
