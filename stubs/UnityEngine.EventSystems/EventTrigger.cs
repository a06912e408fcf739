// Stand-in for the Unity engine: wires pointer events on its object to saved listeners.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Only pointer down and click reach the listeners here, whereas Unity's EventTrigger also
    /// wires enter, exit, drag and other events.
    /// </summary>
    public class EventTrigger : MonoBehaviour, IPointerDownHandler, IPointerClickHandler
    {
        [Serializable]
        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }

        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        public void OnPointerDown(PointerEventData eventData) => Execute(EventTriggerType.PointerDown, eventData);

        public void OnPointerClick(PointerEventData eventData) => Execute(EventTriggerType.PointerClick, eventData);

        private void Execute(EventTriggerType id, BaseEventData eventData)
        {
            foreach (var entry in triggers.ToArray())
            {
                if (entry.eventID == id) entry.callback.Invoke(eventData);
            }
        }
    }
}
