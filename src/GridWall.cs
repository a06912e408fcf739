/*
 * Cancels the current drawing when an object tagged "Pointer" enters this wall's trigger. Init
 * sets the box collider's size from the given rect.
 */
using UnityEngine;

public class GridWall : MonoBehaviour
{
    [SerializeField] private BoxCollider2D collider;

    public void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Pointer")
        {
            Debug.Log("WALL TRIGGER");
            MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.CANCLE_DRAW, this, null);
        }
    }
    public void Init(Rect rect)
    {
        collider.size = rect.size;
    }
}
