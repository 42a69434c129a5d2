using UnityEngine;

/// <summary>
/// One info popup waiting to be shown: its text, picture, buttons, priority and the callback its
/// Ok or Yes button runs with args.
/// </summary>
public class PopupInfo
{
	public enum infoPopupCloseType
	{
		Ok, YesNo
	}

	public enum infoPopupPictureType
	{
		None, AbortTimeChallenge, FirstTimeChallenge, RateOurGame, NewStuffUnlocked, BuyFullVersionType1,
		House1, House1Garden, House2Floor1, House2Floor2, House2Garden, House3Floor1, House3Floor2, House3Garden
	}

	/// <summary>
	/// A picture object and the type it shows.
	/// </summary>
	[System.Serializable]
	public class PopupPictures
	{
		public infoPopupPictureType pictureType;
		public GameObject Picture;
	}

	public infoPopupCloseType closeType;
	public string text;
	public infoPopupPictureType pictureType;
	public int priority;
	public bool titleOnly;
	public PopupCallbackManager.popupCallbackMethod callbackMethod;
	public object[] args;

	public PopupInfo(infoPopupCloseType closeType, string text, infoPopupPictureType pictureType, int priority, bool titleOnly, PopupCallbackManager.popupCallbackMethod callbackMethod, object[] args)
	{
		this.closeType = closeType;
		this.text = text;
		this.pictureType = pictureType;
		this.priority = priority;
		this.titleOnly = titleOnly;
		this.callbackMethod = callbackMethod;
		this.args = args;
	}

	/// <summary>
	/// The picture of a level: house 0 is the first house; the other houses have floors by part
	/// number; garden n belongs to house n. Other levels have none.
	/// </summary>
	public static infoPopupPictureType levelParamsToPopupPictureType(LevelParams level)
	{
		if (level.type == PrefsKeys.LevelType.Garden)
		{
			switch (level.number)
			{
			case 0: return infoPopupPictureType.House1Garden;
			case 1: return infoPopupPictureType.House2Garden;
			case 2: return infoPopupPictureType.House3Garden;
			}
		}
		else if (level.type == PrefsKeys.LevelType.House)
		{
			switch (level.number * 2 + level.partNumber)
			{
			case 0: return infoPopupPictureType.House1;
			case 2: return infoPopupPictureType.House2Floor1;
			case 3: return infoPopupPictureType.House2Floor2;
			case 4: return infoPopupPictureType.House3Floor1;
			case 5: return infoPopupPictureType.House3Floor2;
			}
		}
		return infoPopupPictureType.None;
	}
}
