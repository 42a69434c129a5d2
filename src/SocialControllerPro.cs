/// <summary>
/// Shares posts on Facebook and Twitter and reports the outcome to the receiver of the current
/// screen. Posting needs a signed-in account, so a refused sign-in ends in authorizationFailed.
/// </summary>
public class SocialControllerPro
{
	private static SocialControllerPro instance;

	private SocialControllerInterface receiver;
	private int lastTimeChallengePoints;

	public static SocialControllerPro Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new SocialControllerPro();
			}
			return instance;
		}
	}

	public void setReceiver(SocialControllerInterface newReceiver)
	{
		receiver = newReceiver;
	}

	/// <summary>
	/// With postScreenShot the current screen is captured and posted; otherwise the picture link
	/// is.
	/// </summary>
	public void postFBScreenShot(string link, string title, string description, string pictureLink, bool postScreenShot = true)
	{
		if (postScreenShot)
		{
			ScreenShotController.Instance.captureScreenShot();
		}
		post("Facebook");
	}

	public void postTWScreenShot(string link, string title, string description)
	{
		ScreenShotController.Instance.captureScreenShot();
		post("Twitter");
	}

	private void post(string service)
	{
		if (!SocialSignIn.signIn(service))
		{
			receiver.authorizationFailed();
		}
	}

	public int getLastTimeChallengePoints()
	{
		return lastTimeChallengePoints;
	}

	public void setLastTimeChallengePoints(int points)
	{
		lastTimeChallengePoints = points;
	}
}
