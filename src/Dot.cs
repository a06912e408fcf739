/*
 * A colored grid dot that starts and ends strokes. A press raises START_DRAW and an entering
 * Pointer-tagged collider raises END_DRAW, each with the dot as sender. The dot scales its image
 * up or back with a short tween.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Dot : MonoBehaviour
{
    [SerializeField]
    protected Image dotImage;
    [SerializeField]
    protected Collider2D dotCollider;

    protected int dotIndex;

    public Color dotColor { get; set; }

    /// <summary>
    /// Index -1 marks a disabled dot until SetDotIndex assigns one again.
    /// </summary>
    public void OnDisable()
    {
        dotIndex = -1;
    }

	public void SetDotIndex(int dotIndex)
    {
        // Undoes any leftover 1.25 focus scale and puts both the dot and its collider on the
        // GameGrid layer before taking the color for the index.
        transform.localScale = Vector3.one;
        gameObject.layer = LayerMask.NameToLayer("GameGrid");
        dotCollider.gameObject.layer = LayerMask.NameToLayer("GameGrid");
        this.dotIndex = dotIndex;
        dotColor = MonoSingleton<PlayerDataManager>.Instance.GetColor(this.dotIndex);
        dotImage.color = dotColor;
    }

    
    public virtual void OnPointerDown()
    {
        // An inactive dot logs an error and starts no stroke.
        if(!gameObject.activeSelf)
        {
            Debug.LogError("TLTLQLFKFLTLQFK");
            return;
        }

        MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.START_DRAW, this);
        OnFocusIn();
        
    }

    public virtual void OnPointerEnter()
    {
        MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.END_DRAW, this);
    
    }

    public int GetDotIndex()
    {
        return dotIndex;
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Pointer")
        {
            Debug.Log("DOT TRIGGER" + dotIndex);
            OnPointerEnter();
        }
    }

    public virtual void OnFocusIn()
    {
        dotImage.transform.DOScale(Vector3.one * 1.25f, 0.2f)
            .SetEase(Ease.OutCirc);
    }

    public virtual void OnFocusOut()
    {
        dotImage.transform.DOScale(Vector3.one, 0.2f)
            .SetEase(Ease.OutCirc);
    }
}
