using UnityEngine;

/// <summary>
/// The points an NPC in the tween state walks through, in order.
/// </summary>
public class FakeTweenPath : MonoBehaviour
{
	public Transform[] points;
}
