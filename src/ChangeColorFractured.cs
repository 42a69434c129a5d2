using UnityEngine;

/// <summary>
/// Recolours the chunks of a fractured object: each chunk's first material is its outside, the
/// second its inside.
/// </summary>
public class ChangeColorFractured : MonoBehaviour
{
	public bool changeOutsideColor = true;
	public bool changeInsideColor;

	public void changeColorOutside(Material material)
	{
		setMaterial(0, material);
	}

	public void changeColorInside(Material material)
	{
		setMaterial(1, material);
	}

	private void setMaterial(int index, Material material)
	{
		foreach (Renderer chunkRenderer in GetComponentsInChildren<Renderer>())
		{
			Material[] materials = chunkRenderer.materials;
			if (index < materials.Length)
			{
				materials[index] = material;
				chunkRenderer.materials = materials;
			}
		}
	}
}
