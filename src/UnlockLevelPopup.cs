/*
 * Popup for a locked level. showLockedDoorPopup animates the panel in and reads level data for
 * both levels. It shows the required level's icon with the unlock target's name and gem cost,
 * stores both levels, and enables the preview picture matching the target. panelAnimation is
 * fetched in Start, which has to run before the popup is shown or hidden.
 */
using UnityEngine;

public class UnlockLevelPopup : MonoBehaviour
{
	private const string HOUSE_NUMBER = "cat_sim_levels_";// + 1, + 2, + 3
	
	private PanelAnimationInfo panelAnimation;
	
	public UISprite levelIconHouse;
	public UISprite levelIconGarden;
	public UISprite levelIconFloor1;
	public UISprite levelIconFloor2;
	public UISprite levelNumber;
	
	public UILabel levelToUnlockName;
	public UILabel levelToUnlockCost;

	public LevelParams levelToUnlcok;
	public LevelParams levelRequired;
	public int gemsToUnlock;
	
	public PopupInfo.PopupPictures[] pictures;
	
	
	void Start()
	{
		this.panelAnimation = GetComponent<PanelAnimationInfo>();
	}

	public void showLockedDoorPopup(LevelParams levelToUnlock, LevelParams levelRequired, int starsRequired)
	{
        panelAnimation.Animate(true);
		
		LevelData dataToUnlock = Levels.Instance.getLevelData(levelToUnlock);
		LevelData dataRequired = Levels.Instance.getLevelData(levelRequired);
		
		// The icon shows the level the player needs, not the one being unlocked.
		setLevelIcon(levelRequired.type ,levelRequired.number ,levelRequired.partNumber);
		levelToUnlockName.text =  dataToUnlock.displayName;
		levelToUnlockCost.text = dataToUnlock.gems.ToString();
        // Kept in a public field next to the displayed cost text.
        gemsToUnlock = dataToUnlock.gems;

		levelToUnlcok  = levelToUnlock;
		this.levelRequired = levelRequired;

		showLevelRender (levelToUnlcok);
	}
	
	private void showLevelRender(LevelParams level)
	{
		// Enables every picture whose type matches and disables the rest; with no match all are
		// hidden.
		PopupInfo.infoPopupPictureType popupType = PopupInfo.levelParamsToPopupPictureType(level);
		
		for(int i = 0; i < pictures.Length; i++)
		{
			if(pictures[i].pictureType == popupType)
			{
				NGUITools.SetActive(pictures[i].Picture, true);
			}
			else
			{
				NGUITools.SetActive(pictures[i].Picture, false);
			}
		}
	}

	public void hideLockedDoorPopup()
	{
        panelAnimation.Animate(false);
	}
	
	private void setLevelIcon(PrefsKeys.LevelType level, int levelNumber, int levelPart)
	{
		// Sprite suffixes start at 1, so levelNumber 0 gives the suffix 1.
		this.levelNumber.spriteName = HOUSE_NUMBER + (levelNumber + 1);
		
		// Garden ignores number and part. For House, number 0 shows the house icon; other numbers
		// choose a floor by part, so House 2 part 1 shows floor 2 with suffix 3. A part above 1 or
		// any other type leaves the icons as they were.
		if(level == PrefsKeys.LevelType.Garden)
		{
			levelIconHouse.enabled = false;
			levelIconGarden.enabled = true;
			levelIconFloor1.enabled = false;
			levelIconFloor2.enabled = false;
		}
		else if (level == PrefsKeys.LevelType.House)
		{
			if(levelNumber == 0)
			{
				levelIconHouse.enabled = true;
				levelIconGarden.enabled = false;
				levelIconFloor1.enabled = false;
				levelIconFloor2.enabled = false;
			}
			else if(levelPart == 0)
			{
				levelIconHouse.enabled = false;
				levelIconGarden.enabled = false;
				levelIconFloor1.enabled = true;
				levelIconFloor2.enabled = false;
			}
			else if(levelPart == 1)
			{
				levelIconHouse.enabled = false;
				levelIconGarden.enabled = false;
				levelIconFloor1.enabled = false;
				levelIconFloor2.enabled = true;
			}
			else
			{
				Debug.LogError("UnlockLevelPopup, setLevelIcon(), levelPart > 1!");
			}
		}
		
	}
}
