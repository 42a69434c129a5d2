using UnityEngine;

/// <summary>
/// Shows and hides one panel of the interface: the panel object, or this object when none is set.
/// </summary>
public class PanelAnimationInfo : MonoBehaviour
{
	public GameObject panel;

	private GameObject target
	{
		get
		{
			return panel != null ? panel : gameObject;
		}
	}

	public void Animate(bool show)
	{
		Animate(show, false);
	}

	/// <summary>
	/// instant skips the slide; no tween runs here, so the panel always switches at once.
	/// </summary>
	public void Animate(bool show, bool instant)
	{
		NGUITools.SetActive(target, show);
	}

	/// <summary>
	/// Switches the panel's buttons on or off while it stays visible.
	/// </summary>
	public void enableCollider(bool enable)
	{
		foreach (Collider buttonCollider in target.GetComponentsInChildren<Collider>())
		{
			buttonCollider.enabled = enable;
		}
	}
}
