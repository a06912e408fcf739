// Stand-in for the Unity engine: an event without an argument.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            InvokePersistent(null);
            foreach (var listener in listeners.ToArray()) listener();
        }
    }
}
