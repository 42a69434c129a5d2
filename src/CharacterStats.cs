using UnityEngine;

/// <summary>
/// References of a character prefab: its stats, its renderer, the grips that carry its hat, collar
/// and glasses, and how the camera frames it.
/// </summary>
public class CharacterStats : MonoBehaviour
{
	public WalkingStats walkStats;
	public AttackPlayerStats attackStats;
	public Renderer characterRenderer;
	public Transform hatGrip;
	public Transform collarGrip;
	public Transform glassesGrip;
	public float cameraDistance = 3f;
	public float lookatHeight = 0.5f;
}
