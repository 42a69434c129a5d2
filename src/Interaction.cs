using UnityEngine;
using WellFired;

/// <summary>
/// Something the player can do at a place: entering its trigger offers it to the
/// InteractionController and leaving withdraws it unless it is playing. Starting plays its sequence; its end event, or
/// else its end, stops it. Ending stops the sequence, pays the completion points and frees the player again.
/// </summary>
public class Interaction : MonoBehaviour
{
	public InteractionController.InteractionType type;
	public USSequencer sequence;
	public Transform playerHandle;

	public string startingText;
	public Color startingTextColor = Color.white;
	public string completedText;
	public Color completedTextColor = Color.white;
	public bool tipInsteadOfStartingText;

	public bool changesStateToCinematic;
	public bool freezePlayersRigidbody;
	public bool startAutomatically;

	public int pointsForCompletion;
	public int partialPoints;
	public int partialGold;
	public int partialGems;

	public float fractionCompleted;

	void Start()
	{
		sequence.PlaybackFinished += sequenceFinished;
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.layer == InteractionController.Instance.PlayerLayer)
		{
			activateInteraction();
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.layer == InteractionController.Instance.PlayerLayer && !sequence.IsPlaying)
		{
			InteractionController.Instance.desactivateInteraction(this);
		}
	}

	/// <summary>
	/// Offers this interaction with its button, or starts it at once when startAutomatically is set.
	/// </summary>
	public void activateInteraction()
	{
		InteractionController.Instance.setActiveInteraction(this, true);
	}

	public void startInteraction()
	{
		fractionCompleted = 0;
		sequence.Play();
	}

	public void endInteraction()
	{
		sequence.Stop();
		if (freezePlayersRigidbody)
		{
			InteractionController.Instance.PlayerRigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		}
		if (pointsForCompletion > 0)
		{
			PointController.Instance.addPoints(pointsForCompletion);
		}
	}

	/// <summary>
	/// A sequence without an end event stops the interaction when it finishes.
	/// </summary>
	private void sequenceFinished(USSequencer finished)
	{
		if (InteractionController.Instance.activeInteraction == this)
		{
			InteractionController.Instance.stopActiveInteraction();
		}
	}

	public int getPartialGold()
	{
		return partialGold;
	}

	public int getPartialGems()
	{
		return partialGems;
	}
}
