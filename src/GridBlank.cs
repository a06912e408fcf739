/*
 * Cancels the current drawing whenever an object tagged "Pointer" enters this blank cell's
 * trigger, and sizes its box collider from a rect passed to Init.
 */
using UnityEngine;

public class GridBlank : MonoBehaviour
{
    [SerializeField] private BoxCollider2D collider;

    public void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Pointer")
        {
            Debug.Log("BLANAK TRIGGER");
            MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.CANCLE_DRAW, this, null);
        }
    }
    public void Init(Rect rect)
    {
        collider.size = rect.size;
    }
}
