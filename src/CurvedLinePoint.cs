/*
 * Marks a control point of a curved line: draws a sphere gizmo at its position and, while selected
 * in the editor, makes the parent's CurvedLineRenderer rebuild the curve.
 */
using UnityEngine;

public class CurvedLinePoint : MonoBehaviour
{
    [HideInInspector]
    public bool showGizmo = true;
    [HideInInspector]
    public float gizmoSize = 0.1f;

    [HideInInspector]
    public Color gizmoColor = new Color(1.0f, 0.0f, 0.0f, 0.5f);
    private void OnDrawGizmos()
    {
        if(showGizmo)
        {
            Gizmos.color = this.gizmoColor;
            Gizmos.DrawSphere(transform.position, gizmoSize);
        }
    }

    private void OnDrawGizmosSelected()
    {
        CurvedLineRenderer clr = transform.parent.GetComponent<CurvedLineRenderer>();
        if(clr != null){
            clr.Update();
        }
        
    }
}
