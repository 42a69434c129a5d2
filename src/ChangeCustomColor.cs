using UnityEngine;

/// <summary>
/// Gives its object a custom material; a fractured replacement takes the same material.
/// </summary>
public class ChangeCustomColor : MonoBehaviour
{
	public Material newMaterial;

	void Start()
	{
		renderer.material = newMaterial;
	}
}
