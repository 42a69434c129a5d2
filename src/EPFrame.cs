using UnityEngine;

/// <summary>
/// Replay frame on the pause screen: shows the recording's thumbnail with a play button.
/// </summary>
public class EPFrame : MonoBehaviour
{
	public UITexture thumbnail;
	public TweenAlpha playButtonTween;

	/// <summary>
	/// Puts the default texture back, so a stale thumbnail is not shown next time.
	/// </summary>
	public void hidePlayer(Texture2D defaultTexture)
	{
		thumbnail.mainTexture = defaultTexture;
		NGUITools.SetActive(gameObject, false);
	}

	/// <summary>
	/// Moves the frame over an anchor and takes its size.
	/// </summary>
	public void changePosition(UITexture anchor)
	{
		transform.position = anchor.transform.position;
		thumbnail.width = anchor.width;
		thumbnail.height = anchor.height;
	}

	public void showPlayerWithTexture(Texture2D texture, bool animatePlayButton)
	{
		thumbnail.mainTexture = texture;
		NGUITools.SetActive(gameObject, true);
		if (animatePlayButton)
		{
			playButtonTween.ResetToBeginning();
			playButtonTween.PlayForward();
		}
	}

	public void setFrameTexture(Texture2D texture)
	{
		thumbnail.mainTexture = texture;
	}
}
