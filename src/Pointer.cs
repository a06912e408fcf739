/*
 * Pointer collider that asks for a drawing segment to be removed when it touches one. It also
 * resizes itself when a SET_POINTER_SIZE event arrives.
 */
using UnityEngine;

public class Pointer : MonoBehaviour
{
    [SerializeField] private CircleCollider2D collider;

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Drawing")
        {
            // Sends the touched object's Drawing component as the payload, with this pointer as
            // sender.
            MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.REMOVE_DRAW, this, other.GetComponent<Drawing>());
        }
    }
    protected void Awake()
    {
        // Subscribing here and unsubscribing in OnDestroy keeps a destroyed pointer from receiving
        // size events.
        MonoSingleton<EventManager>.Instance.On(EVENT_TYPE.SET_POINTER_SIZE, OnSetSize);
    }
    protected void OnDestroy()
    {
        MonoSingleton<EventManager>.Instance.Off(EVENT_TYPE.SET_POINTER_SIZE, OnSetSize);
    }
    private void OnSetSize(EVENT_TYPE e, Component c, object obj)
    {
        // The payload must be a boxed float, or the unboxing cast throws. It scales the default
        // radius, so a payload of 2 doubles it.
        collider.radius = (float)obj * GameOption.defaultDrawColliderRadius;
    }

}
