using UnityEngine;
using System.Collections;

/// <summary>
/// Feedback popup (a message with the gold and gems gained) and loading bar of the current scene.
/// Waits run on real time, so they also end while the game is paused.
/// </summary>
public class InfoFeedback : MonoBehaviour
{
	public GameObject feedbackPanel;
	public UILabel messageLabel;
	public UILabel goldLabel;
	public UILabel gemsLabel;
	public GameObject loadingBar;

	private GameObject closeReceiver;
	private string closeMethod;

	private static InfoFeedback instance;

	public static InfoFeedback Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<InfoFeedback>();
			}
			return instance;
		}
	}

	public void init()
	{
		closeReceiver = null;
		NGUITools.SetActive(feedbackPanel, false);
		NGUITools.SetActive(loadingBar, false);
	}

	/// <summary>
	/// Gold and gems are shown only when above 0.
	/// </summary>
	public void showFeedback(string message, int gold, int gems)
	{
		StopCoroutine("hideLoadingBarAfter");
		NGUITools.SetActive(loadingBar, false);
		messageLabel.text = message;
		goldLabel.text = gold.ToString();
		gemsLabel.text = gems.ToString();
		NGUITools.SetActive(goldLabel.gameObject, gold > 0);
		NGUITools.SetActive(gemsLabel.gameObject, gems > 0);
		NGUITools.SetActive(feedbackPanel, true);
	}

	/// <summary>
	/// The method is sent to the receiver once, when the player closes the next feedback; an empty
	/// name sends nothing.
	/// </summary>
	public void setReceiverOnFeedbackClose(GameObject receiver, string method)
	{
		closeReceiver = receiver;
		closeMethod = method;
	}

	public void closeFeedback()
	{
		NGUITools.SetActive(feedbackPanel, false);
		GameObject receiver = closeReceiver;
		closeReceiver = null;
		if (receiver != null && closeMethod != string.Empty)
		{
			receiver.SendMessage(closeMethod);
		}
	}

	/// <summary>
	/// Shows the loading bar for loadingTime seconds, then sends the receiver (if any) the first
	/// method when the device is online, the second when it is not.
	/// </summary>
	public void checkInternetConnection(GameObject receiver, string internetConnectionOnMethod, string internetConnectionOffMethod, float loadingTime = 1f)
	{
		StartCoroutine(checkAfter(receiver, internetConnectionOnMethod, internetConnectionOffMethod, loadingTime));
	}

	private IEnumerator checkAfter(GameObject receiver, string onMethod, string offMethod, float loadingTime)
	{
		showLoadingBar(loadingTime);
		float endTime = Time.realtimeSinceStartup + loadingTime;
		while (Time.realtimeSinceStartup < endTime)
		{
			yield return null;
		}
		if (receiver != null)
		{
			receiver.SendMessage(ConnectionChecker.isConnectedToInternet() ? onMethod : offMethod);
		}
	}

	/// <summary>
	/// Shows the loading bar and hides it after time seconds, or earlier when a feedback is shown.
	/// </summary>
	public void showLoadingBar(float time)
	{
		StopCoroutine("hideLoadingBarAfter");
		NGUITools.SetActive(loadingBar, true);
		StartCoroutine("hideLoadingBarAfter", time);
	}

	private IEnumerator hideLoadingBarAfter(float time)
	{
		float endTime = Time.realtimeSinceStartup + time;
		while (Time.realtimeSinceStartup < endTime)
		{
			yield return null;
		}
		NGUITools.SetActive(loadingBar, false);
	}
}
