/*
 * Shows or hides the in-app popup on its object, either animated through the required
 * PanelAnimationInfo or by toggling the object directly.
 */
using UnityEngine;

[RequireComponent(typeof(PanelAnimationInfo))]
public class InAppGUIController : MonoBehaviour 
{
    private PanelAnimationInfo panelAnimation;

    void Start () 
    {
		panelAnimation = GetComponent<PanelAnimationInfo>();

        if (panelAnimation == null)
        {
            Debug.LogError("InAppGUIController, PanelAnimation == null!");
        }
	}

    public void showPopup(bool show)
    {
        panelAnimation.Animate(show, false);
    }

    public void forceShowPopup(bool show)
    {
        // Skips the animation entirely.
        NGUITools.SetActive(gameObject, show);
    }
}
