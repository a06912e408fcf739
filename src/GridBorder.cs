/*
 * Gives access to this object's transform as a RectTransform through the rect property, alongside
 * a serialized border collider.
 */
using UnityEngine;
using UnityEngine.UI;

public class GridBorder : MonoBehaviour
{
    [SerializeField] private BoxCollider2D borderCollider;
    public RectTransform rect { get { return transform as RectTransform; } }

    public void OnTriggerEnter2D(Collider2D other)
    {
    }
    protected void Start()
    {
        
    }

}
