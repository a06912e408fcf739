using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EventManager : MonoSingleton<EventManager>
{
	// 각 Event에서 Action들을 가지고 있는 Dictionary
	private Dictionary<EVENT_TYPE, List<onEvent>> listeners = new Dictionary<EVENT_TYPE, List<onEvent>>();

	public void On(EVENT_TYPE eventType, onEvent listener)
	{
		List<onEvent> actionList = null;
		
		if (listeners.TryGetValue(eventType, out actionList))
		{
			actionList.Add(listener);
			return;
		}
		else
		{
			actionList = new List<onEvent>();
			actionList.Add(listener);
			
			listeners.Add(eventType, actionList);
		}
	}
	public void DispatchEvent(EVENT_TYPE eventType, Component sender = null, object param = null)
	{
		List<onEvent> actionList = null;
		if (listeners.TryGetValue(eventType, out actionList) == false)
		{
			return; //No listeners for this event
		}

		// Null이 아닌 리스트를 별도로 만들어줌
		List<onEvent> NotNullList = new List<onEvent>();
		// Dispatch works on a copy, so a listener calling On or Off during dispatch does not
		// change the list being enumerated.
		foreach (onEvent e in actionList)
		{
			// A destroyed Unity target compares equal to null, so listeners left from unloaded
			// objects are skipped instead of invoked.
			if ((e.Target is Object target && target == null) == false)
				NotNullList.Add(e);
		}

		foreach (onEvent e in NotNullList)
		{
			if (e.Target is Object target && target == null) continue;

			e(eventType, sender, param);
		}
	}

	public void Off(EVENT_TYPE eventType, onEvent listener)
	{
		List<onEvent> actionList = null;

		if (listeners.TryGetValue(eventType, out actionList))
		{
			actionList.Remove(listener);
			return;
		}

		listeners.Remove(eventType);
	}

	// 씬 로드 또는 언로드가 수행되었을 때의 함수
	public void OnLevelWasLoaded()
	{
		RemoveRedundancies();
	}

	// 리스트가 null인 이벤트 제거
	private void RemoveRedundancies()
	{
		Dictionary<EVENT_TYPE, List<onEvent>> newListeners = new Dictionary<EVENT_TYPE, List<onEvent>>();

		foreach (KeyValuePair<EVENT_TYPE, List<onEvent>> item in listeners)
		{
			// Walk backwards so RemoveAt does not shift entries that have not been checked yet.
			for (int i = item.Value.Count - 1; i >= 0; i--)
			{
				// 비어있는 곳 제거
				if (item.Value[i].Target is Object target && target == null)
				{
					item.Value.RemoveAt(i);
				}
			}
			// Null이 아닌 리스트만 생성
			if (item.Value.Count > 0)
			{
				newListeners.Add(item.Key, item.Value);
			}
		}

		// Event types left with no live listeners are dropped from the dictionary entirely.
		listeners = newListeners;
	}

	public void Clear()
	{
		listeners.Clear();
	}

	public delegate void onEvent(EVENT_TYPE eventType, Component sender, object param = null);
}
