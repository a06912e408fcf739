/*
 * Shows or hides a star together with its particle effect, switched by one flag.
 */
using UnityEngine;

public class UIPopupClearStar : MonoBehaviour
{
    [SerializeField] GameObject star = null;
    [SerializeField] GameObject particleEffect = null;

    public void SetStar(bool active)
    {
        this.star.SetActive(active);
        this.particleEffect.SetActive(active);
    }
}
