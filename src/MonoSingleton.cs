/*
 * Lazy per-type singleton: Instance returns the cached T, else any T found in the scene, else a
 * new hidden, unsaved GameObject with T added. Awake registers this object only when none is
 * cached yet, so the first one registered wins.
 */
using UnityEngine;
using UnityEngine.Events;

public class MonoSingleton<T> : MonoBehaviour where T : Component
{
    private static T _instance;
    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(T)) as T;
                if (_instance == null)
                {
                    _instance = (new GameObject { hideFlags = HideFlags.HideAndDontSave }).AddComponent<T>();
                }
            }
            return _instance;
        }
    }

    public virtual void Awake()
    {
        if (_instance == null)
        {
            _instance = this as T;
        }
    }
}
