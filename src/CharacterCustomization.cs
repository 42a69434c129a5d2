/*
 * Runs a pet customization screen where the player pages through characters, hats, collars and
 * glasses, sees lock state and prices, buys items with gems or gold, and saves the chosen outfit
 * before leaving for a level or the main menu. Start builds four lists from the children of scene
 * containers and reads the saved selection; the arrow, tab, buy and popup handlers then change the
 * shared current and owned indexes and redraw. Selected objects are moved onto an anchor or a
 * character grip, and every other one is parked at a high y position. Accessories are redrawn
 * before the character, so the character's name and price stay on screen unless a later
 * showActiveItem call puts the active tab's back.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CharacterCustomization : MonoBehaviour, SocialControllerInterface
{
	/// <summary>
	/// Not read in the shown code; showRoar uses its own literal 3f.
	/// </summary>
	private const float ROAR_AFTER = 3f;

	/// <summary>
	/// Local y used to park every object that is not on display; nothing is deactivated, only
	/// moved.
	/// </summary>
	private const float HIDE_POSITION_Y = 5000f;

	/// <summary>
	/// When this is set to true, the next Update adds GiveGemsBitch and GiveGoldBitch to the stored
	/// balances once, then clears it.
	/// </summary>
	public bool GiveMeMoneyBitch = false;
	public int GiveGemsBitch = 0;
	public int GiveGoldBitch = 0;

	public CharacterCustomizationGUI customizationGUI;

	public Transform CharacterPosition;

	public Transform CharacterList;

	public Transform LockedCharacter;

	public Transform HatList;

	public Transform CollarList;

	public Transform GlassesList;

	/// <summary>
	/// Characters sorted by GameObject name. A "position" everywhere in this class is an index into
	/// this list, and each entry's characterNumber is the index into
	/// MainCharacters.Instance.characters.
	/// </summary>
	private List<CharacterCustomizationInitializer> CharacterInitialization;

	/// <summary>
	/// Accessory transforms in child order. The same index is used for StuffSingleton's hats,
	/// collars and glasses arrays, so both must list items in the same order.
	/// </summary>
	private List<Transform> HatInitialization;

	private List<Transform> CollarInitialization;

	private List<Transform> GlassesInitialization;

	public CharacterCustomizationZoom characterZoom;

	public CharacterStatsController characterStats;

	/// <summary>
	/// The owned indexes hold the last item of each kind that was shown as unlocked, or chosen as
	/// none (-1). Tab switches put previews back to these values, and backToMenu saves them.
	/// </summary>
	private int ownedCharacter;

	private int ownedHat = -1;

	private int ownedCollar = -1;

	private int ownedGlasses = -1;

	/// <summary>
	/// The current indexes hold what is on screen, which may be a locked item being previewed. For
	/// accessories, -1 means none.
	/// </summary>
	private int currentCharacter;

	private int currentHat = -1;

	private int currentCollar = -1;

	private int currentGlasses = -1;

	/// <summary>
	/// Tab flags. Each radioButton method sets exactly one of them; the screen starts on the
	/// character tab.
	/// </summary>
	private bool chooseCharacter = true;

	private bool chooseHat;

	private bool chooseCollar;

	private bool chooseGlasses;

	/// <summary>
	/// Toggled by photoTouched and cleared by closeSocialPopup.
	/// </summary>
	private bool photoMode;

	/// <summary>
	/// When set, each showCharacter call schedules a roar animation.
	/// </summary>
	public bool useRoar = false;

	private void Start()
	{
		SoundManager.StopMusic();

		Time.timeScale = 1f;
		
		// Both singletons must load their prefs before showSelectedCharacter reads unlock flags,
		// prices and visibility.
		MainCharacters.Instance.loadDataFromPrefs();
		StuffSingleton.Instance.loadDataFromPrefs();
		CharacterInitialization = new List<CharacterCustomizationInitializer>();
		foreach (Transform item in CharacterList.transform)
		{
			CharacterInitialization.Add(item.GetComponent<CharacterCustomizationInitializer>());
		}
		// Sorting by name makes positions follow object names rather than hierarchy order, so
		// arrows step through characters alphabetically.
		CharacterInitialization = (from x in CharacterInitialization
		                           orderby x.name
		                           select x).ToList();
		HatInitialization = new List<Transform>();
		foreach (Transform hat in HatList.transform)
		{
			HatInitialization.Add(hat);
		}
		CollarInitialization = new List<Transform>();
		foreach (Transform collar in CollarList.transform)
		{
			CollarInitialization.Add(collar);
		}
		GlassesInitialization = new List<Transform>();
		foreach (Transform glasses in GlassesList.transform)
		{
			GlassesInitialization.Add(glasses);
		}
		// This needs CharacterInitialization to be filled, because it maps the saved
		// characterNumber to a list position.
		showSelectedCharacter();
		// Registers this object for the social callbacks below (postSuccess, postFailed and the
		// others).
		SocialControllerPro.Instance.setReceiver(this);

		// A pending social reward found at startup is shown in a popup.
		SocialRewardController.socialRewardData rewardData = SocialRewardController.getReward();
		if (rewardData != null)
		{
			customizationGUI.showRewardPopup(rewardData.RewardInGold, rewardData.RewardValue);
		}
	}

	private void Update()
	{
		// A one-shot debug grant. Clearing the flag first keeps the balances from growing on every
		// frame.
		if (GiveMeMoneyBitch)
		{
			GiveMeMoneyBitch = false;
			PrefsKeysMain.setGems(PrefsKeysMain.getGems() + GiveGemsBitch);
			PrefsKeysMain.setGold(PrefsKeysMain.getGold() + GiveGoldBitch);
		}
	}

	private void showSelectedCharacter()
	{
		// A pending forced upgrade wins over the saved selection. Its flag is cleared at once, so
		// it applies only on this visit.
		if (PrefsKeys.getForceingCharacterUpgrade(0))
		{
			PrefsKeys.setForceingCharacterUpgrade(false);
			currentCharacter = prefsToPosition(PrefsKeys.getCharacterForceToBuyIndex(1));
		}
		else
		{
			currentCharacter = prefsToPosition(PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Character, 0));
		}
		currentHat = PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Hat, -1);
		currentCollar = PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Collar, -1);
		currentGlasses = PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Glasses, -1);
		// On entry, everything loaded from prefs counts as owned, so a tab switch before any
		// paging changes nothing.
		ownedCharacter = currentCharacter;
		ownedHat = currentHat;
		ownedCollar = currentCollar;
		ownedGlasses = currentGlasses;
		showCharacter(currentCharacter);
		// Only the character is drawn here. The delayed buggedkurva call draws the accessories and
		// sets the arrows 0.1 s later.
		Invoke("buggedkurva", 0.1f);
	}

	/// <summary>
	/// Maps a characterNumber to its position in the sorted list by linear search. For example,
	/// sorted numbers [2, 0, 1] with input 1 return 2. An unknown number logs a warning and falls
	/// back to position 0.
	/// </summary>
	private int prefsToPosition(int indexInSingleton)
	{
		for (int i = 0; i < CharacterInitialization.Count; i++)
		{
			if (indexInSingleton == CharacterInitialization[i].characterNumber)
			{
				return i;
			}
		}
		Debug.LogWarning("CharacterCustomization, prefsToPosition(), number not found, returning 0!");
		return 0;
	}

	/// <summary>
	/// Draws the accessories onto the current character's grips, then the character, so the
	/// character's name and price are what remain shown. The arrows are then set for the character
	/// tab: left only above position 0, right only below the last position.
	/// </summary>
	private void buggedkurva()
	{
		showHat(currentHat);
		showCollar(currentCollar);
		showGlasses(currentGlasses);
		showCharacter(currentCharacter);
		if (currentCharacter > 0)
		{
			customizationGUI.showLeftArrow(true);
		}
		else
		{
			customizationGUI.showLeftArrow(false);
		}
		if (currentCharacter < CharacterInitialization.Count - 1)
		{
			customizationGUI.showRightArrow(true);
		}
		else
		{
			customizationGUI.showRightArrow(false);
		}
	}

	/// <summary>
	/// Steps the active tab's index down by one. The right arrow is always re-enabled, because
	/// stepping back always leaves room to go forward.
	/// </summary>
	public void changeItemPrevious()
	{
		customizationGUI.showRightArrow(true);
		if (chooseCharacter)
		{
			currentCharacter--;
			// Characters stop at position 0. Accessories stop at -1, which is none, so "none" is
			// the first entry of every accessory tab.
			if (currentCharacter <= 0)
			{
				currentCharacter = 0;
				customizationGUI.showLeftArrow(false);
			}
			else
			{
				customizationGUI.showLeftArrow(true);
			}
			// currentCharacter has already changed here, so the accessories are reparented onto
			// the new character's grips. The character is drawn last so its name and price stay
			// shown.
			showHat(currentHat);
			showCollar(currentCollar);
			showGlasses(currentGlasses);
			showCharacter(currentCharacter);
		}
		else if (chooseHat)
		{
			currentHat--;
			if (currentHat <= -1)
			{
				currentHat = -1;
				customizationGUI.showLeftArrow(false);
			}
			else
			{
				customizationGUI.showLeftArrow(true);
			}
			showHat(currentHat);
		}
		else if (chooseCollar)
		{
			currentCollar--;
			if (currentCollar <= -1)
			{
				currentCollar = -1;
				customizationGUI.showLeftArrow(false);
			}
			else
			{
				customizationGUI.showLeftArrow(true);
			}
			showCollar(currentCollar);
		}
		else if (chooseGlasses)
		{
			currentGlasses--;
			if (currentGlasses <= -1)
			{
				currentGlasses = -1;
				customizationGUI.showLeftArrow(false);
			}
			else
			{
				customizationGUI.showLeftArrow(true);
			}
			showGlasses(currentGlasses);
		}
	}

	/// <summary>
	/// Mirrors changeItemPrevious and clamps at the last index. For example, with 3 hats and
	/// currentHat 1, the step gives 2, which is &gt;= 2, so the index stays at 2 and the right
	/// arrow is hidden.
	/// </summary>
	public void changeItemNext()
	{
		customizationGUI.showLeftArrow(true);
		if (chooseCharacter)
		{
			currentCharacter++;
			if (currentCharacter >= CharacterInitialization.Count - 1)
			{
				currentCharacter = CharacterInitialization.Count - 1;
				customizationGUI.showRightArrow(false);
			}
			else
			{
				customizationGUI.showRightArrow(true);
			}
			showHat(currentHat);
			showCollar(currentCollar);
			showGlasses(currentGlasses);
			showCharacter(currentCharacter);
		}
		else if (chooseHat)
		{
			currentHat++;
			// With an empty list, Count - 1 is -1, so the index is clamped back to none.
			if (currentHat >= HatInitialization.Count - 1)
			{
				currentHat = HatInitialization.Count - 1;
				customizationGUI.showRightArrow(false);
			}
			else
			{
				customizationGUI.showRightArrow(true);
			}
			showHat(currentHat);
		}
		else if (chooseCollar)
		{
			currentCollar++;
			if (currentCollar >= CollarInitialization.Count - 1)
			{
				currentCollar = CollarInitialization.Count - 1;
				customizationGUI.showRightArrow(false);
			}
			else
			{
				customizationGUI.showRightArrow(true);
			}
			showCollar(currentCollar);
		}
		else if (chooseGlasses)
		{
			currentGlasses++;
			if (currentGlasses >= GlassesInitialization.Count - 1)
			{
				currentGlasses = GlassesInitialization.Count - 1;
				customizationGUI.showRightArrow(false);
			}
			else
			{
				customizationGUI.showRightArrow(true);
			}
			showGlasses(currentGlasses);
		}
	}

	/// <summary>
	/// The parameter hides the field of the same name. Every caller passes the field's value, so
	/// this.currentCharacter below points to the same character.
	/// </summary>
	private void showCharacter(int currentCharacter)
	{
		if (useRoar)
		{
			showRoar();
		}
		int count = CharacterInitialization.Count;
		Vector3 hiddenPosition = new Vector3(0f, HIDE_POSITION_Y, 0f);
		// The stat panel is updated for every character, locked or not.
		setCharacterStats(MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber]);
		if (!MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].prefsParams.unlocked)
		{
			showPlayButton(false);
			// A locked character shows its gold price when gold > 0, otherwise its gems price.
			// With no price, only a warning is logged and the price display keeps its previous
			// state.
			if (MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].gold > 0)
			{
				customizationGUI.setPrice(true, MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].gold);
				customizationGUI.showPrice(true);
			}
			else if (MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].gems > 0)
			{
				customizationGUI.setPrice(false, MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].gems);
				customizationGUI.showPrice(true);
			}
			else
			{
				Debug.LogWarning("character " + MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName + " has both gems and gold == 0!");
			}
		}
		else
		{
			showPlayButton(true);
			customizationGUI.showPrice(false);
			// Showing an unlocked character marks it as owned. Paging onto a locked one leaves
			// ownedCharacter on the last unlocked character passed.
			ownedCharacter = this.currentCharacter;
		}
		// Visibility is checked separately from unlocking: an invisible character is still placed
		// on the anchor, but it is labelled in red and offers the buy-full button instead of Play.
		if (MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].prefsParams.visible)
		{
			customizationGUI.changeDisplayName(MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName);
			customizationGUI.changeDisplayColor(Color.white);
			for (int i = 0; i < count; i++)
			{
				if (i == currentCharacter)
				{
					CharacterInitialization[i].transform.localPosition = CharacterPosition.localPosition;
					// The model's first child is reset to the origin so it sits exactly on the
					// anchor.
					CharacterInitialization[i].transform.GetChild(0).localPosition = Vector3.zero;
				}
				else
				{
					CharacterInitialization[i].transform.localPosition = hiddenPosition;
				}
			}
			LockedCharacter.localPosition = hiddenPosition;
			showBuyFullButton(false);
		}
		else
		{
			showPlayButton(false);
			customizationGUI.showPrice(false);
			customizationGUI.changeDisplayName("Available in the full version");
			customizationGUI.changeDisplayColor(Color.red);
			for (int j = 0; j < count; j++)
			{
				if (j == currentCharacter)
				{
					CharacterInitialization[j].transform.localPosition = CharacterPosition.localPosition;
					CharacterInitialization[j].transform.GetChild(0).localPosition = Vector3.zero;
				}
				else
				{
					CharacterInitialization[j].transform.localPosition = hiddenPosition;
				}
			}
			showBuyFullButton(true);
		}
	}

	/// <summary>
	/// Puts hat currentHat on the current character, or clears all hats for -1. Price and Play are
	/// touched only while the hat tab is active, so drawing a hat from another tab never changes
	/// that tab's Play or price state. The display name is always overwritten, which is why callers
	/// draw the character or active item afterwards.
	/// </summary>
	private void showHat(int currentHat)
	{
		int count = HatInitialization.Count;
		Vector3 hiddenPosition = new Vector3(0f, HIDE_POSITION_Y, 0f);
		if (currentHat > -1)
		{
			if (!StuffSingleton.Instance.hats[currentHat].prefsParams.visible)
			{
				Debug.LogWarning("Hat " + StuffSingleton.Instance.hats[currentHat].displayName + " has vissible == false");
			}
			if (chooseHat)
			{
				if (!StuffSingleton.Instance.hats[currentHat].prefsParams.unlocked)
				{
					showPlayButton(false);
					if (StuffSingleton.Instance.hats[currentHat].gold > 0)
					{
						customizationGUI.setPrice(true, StuffSingleton.Instance.hats[currentHat].gold);
						customizationGUI.showPrice(true);
					}
					else if (StuffSingleton.Instance.hats[currentHat].gems > 0)
					{
						customizationGUI.setPrice(false, StuffSingleton.Instance.hats[currentHat].gems);
						customizationGUI.showPrice(true);
					}
					else
					{
						Debug.LogWarning("Hat " + StuffSingleton.Instance.hats[currentHat].displayName + " has both gems and gold == 0!");
					}
				}
				else
				{
					showPlayButton(true);
					customizationGUI.showPrice(false);
					ownedHat = this.currentHat;
				}
			}
			customizationGUI.changeDisplayName(StuffSingleton.Instance.hats[currentHat].displayName);
			for (int i = 0; i < count; i++)
			{
				if (i == currentHat)
				{
					CharacterStats stats = CharacterInitialization[currentCharacter].GetComponent<CharacterCustomizationInitializer>().getStats();
					// The selected hat becomes a child of the character's hat grip. It is offset
					// by the negated local position of its first CenterPoint, so that point lands
					// on the grip. For example, a CenterPoint at (0, 0.2, 0) gives a local
					// position of (0, -0.2, 0).
					HatInitialization[i].transform.parent = stats.hatGrip;
					HatInitialization[i].transform.localPosition = -StuffSingleton.Instance.hats[currentHat].CenterPoint[0].localPosition;
					HatInitialization[i].transform.localRotation = Quaternion.identity;
					// Each character supplies its own hatScale, so one hat model fits different
					// body sizes.
					HatInitialization[i].transform.localScale = Vector3.one * MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].hatScale;
				}
				else
				{
					// Hats that are not selected go back under HatList before they are parked, so
					// they do not follow a character that is moved.
					HatInitialization[i].transform.parent = HatList;
					HatInitialization[i].transform.localPosition = hiddenPosition;
				}
			}
			return;
		}
		// Choosing none on the hat tab always allows Play and records none as owned.
		if (chooseHat)
		{
			showPlayButton(true);
			customizationGUI.changeDisplayName("none");
			customizationGUI.showPrice(false);
			ownedHat = this.currentHat;
		}
		for (int j = 0; j < count; j++)
		{
			HatInitialization[j].transform.parent = HatList;
			HatInitialization[j].transform.localPosition = hiddenPosition;
		}
	}

	/// <summary>
	/// Same flow as showHat, using the collar grip and the character's collarScale.
	/// </summary>
	private void showCollar(int currentCollar)
	{
		int count = CollarInitialization.Count;
		Vector3 hiddenPosition = new Vector3(0f, HIDE_POSITION_Y, 0f);
		if (currentCollar > -1)
		{
			if (!StuffSingleton.Instance.collars[currentCollar].prefsParams.visible)
			{
				Debug.LogWarning("Collar " + StuffSingleton.Instance.collars[currentCollar].displayName + " has vissible == false");
			}
			if (chooseCollar)
			{
				if (!StuffSingleton.Instance.collars[currentCollar].prefsParams.unlocked)
				{
					showPlayButton(false);
					if (StuffSingleton.Instance.collars[currentCollar].gold > 0)
					{
						customizationGUI.setPrice(true, StuffSingleton.Instance.collars[currentCollar].gold);
						customizationGUI.showPrice(true);
					}
					else if (StuffSingleton.Instance.collars[currentCollar].gems > 0)
					{
						customizationGUI.setPrice(false, StuffSingleton.Instance.collars[currentCollar].gems);
						customizationGUI.showPrice(true);
					}
					else
					{
						Debug.LogWarning("Collar " + StuffSingleton.Instance.collars[currentCollar].displayName + " has both gems and gold == 0!");
					}
				}
				else
				{
					showPlayButton(true);
					customizationGUI.showPrice(false);
					ownedCollar = this.currentCollar;
				}
			}
			customizationGUI.changeDisplayName(StuffSingleton.Instance.collars[currentCollar].displayName);
			for (int i = 0; i < count; i++)
			{
				if (i == currentCollar)
				{
					CharacterStats stats = CharacterInitialization[currentCharacter].GetComponent<CharacterCustomizationInitializer>().getStats();
					CollarInitialization[i].transform.parent = stats.collarGrip;
					CollarInitialization[i].transform.localPosition = -StuffSingleton.Instance.collars[currentCollar].CenterPoint[0].localPosition;
					CollarInitialization[i].transform.localRotation = Quaternion.identity;
					CollarInitialization[i].transform.localScale = Vector3.one * MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].collarScale;
				}
				else
				{
					CollarInitialization[i].transform.parent = HatList;
					CollarInitialization[i].transform.localPosition = hiddenPosition;
				}
			}
			return;
		}
		if (chooseCollar)
		{
			showPlayButton(true);
			customizationGUI.changeDisplayName("none");
			customizationGUI.showPrice(false);
			ownedCollar = this.currentCollar;
		}
		for (int j = 0; j < count; j++)
		{
			CollarInitialization[j].transform.parent = CollarList;
			CollarInitialization[j].transform.localPosition = hiddenPosition;
		}
	}

	/// <summary>
	/// Same flow as showHat, using the glasses grip and the character's glassesScale.
	/// </summary>
	private void showGlasses(int currentGlasses)
	{
		int count = GlassesInitialization.Count;
		Vector3 hiddenPosition = new Vector3(0f, HIDE_POSITION_Y, 0f);
		if (currentGlasses > -1)
		{
			if (!StuffSingleton.Instance.glasses[currentGlasses].prefsParams.visible)
			{
				Debug.LogWarning("Glasses " + StuffSingleton.Instance.glasses[currentGlasses].displayName + " has vissible == false");
			}
			if (chooseGlasses)
			{
				if (!StuffSingleton.Instance.glasses[currentGlasses].prefsParams.unlocked)
				{
					showPlayButton(false);
					if (StuffSingleton.Instance.glasses[currentGlasses].gold > 0)
					{
						customizationGUI.setPrice(true, StuffSingleton.Instance.glasses[currentGlasses].gold);
						customizationGUI.showPrice(true);
					}
					else if (StuffSingleton.Instance.glasses[currentGlasses].gems > 0)
					{
						customizationGUI.setPrice(false, StuffSingleton.Instance.glasses[currentGlasses].gems);
						customizationGUI.showPrice(true);
					}
					else
					{
						Debug.LogWarning("Glasses " + StuffSingleton.Instance.glasses[currentGlasses].displayName + " has both gems and gold == 0!");
					}
				}
				else
				{
					showPlayButton(true);
					customizationGUI.showPrice(false);
					ownedGlasses = this.currentGlasses;
				}
			}
			customizationGUI.changeDisplayName(StuffSingleton.Instance.glasses[currentGlasses].displayName);
			for (int i = 0; i < count; i++)
			{
				if (i == currentGlasses)
				{
					CharacterStats stats = CharacterInitialization[currentCharacter].getStats();
					GlassesInitialization[i].transform.parent = stats.glassesGrip;
					GlassesInitialization[i].transform.localPosition = -StuffSingleton.Instance.glasses[currentGlasses].CenterPoint[0].localPosition;
					GlassesInitialization[i].transform.localRotation = Quaternion.identity;
					GlassesInitialization[i].transform.localScale = Vector3.one * MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].glassesScale;
				}
				else
				{
					GlassesInitialization[i].transform.parent = GlassesList;
					GlassesInitialization[i].transform.localPosition = hiddenPosition;
				}
			}
			return;
		}
		if (chooseGlasses)
		{
			showPlayButton(true);
			customizationGUI.changeDisplayName("none");
			customizationGUI.showPrice(false);
			ownedGlasses = this.currentGlasses;
		}
		for (int j = 0; j < count; j++)
		{
			GlassesInitialization[j].transform.parent = GlassesList;
			GlassesInitialization[j].transform.localPosition = hiddenPosition;
		}
	}

	private void showRoar()
	{
		CancelInvoke("characterRoar");
		// The delay is 3 * (1 + r) / 2 with r in [0, 1], so it falls between 1.5 s and 3 s; for
		// example, r = 0.5 gives 2.25 s. The CancelInvoke just before keeps only one roar pending
		// when the player pages quickly.
		Invoke("characterRoar", 3f * (1f + Random.value) / 2f);
	}

	private void characterRoar()
	{
		// Plays the focus animation on whichever character is current when the timer fires, not
		// necessarily the one that scheduled it.
		CharacterInitialization[currentCharacter].GetComponent<CharacterCustomizationInitializer>().getInteractionAnimationManager().playFocusAnimation(0.1f);
	}

	private void showBuyFullButton(bool show)
	{
		customizationGUI.showBuyFullButton(show);
	}

	/// <summary>
	/// Buys the item of the active tab. Each buy method uses the same steps: pay, unlock, save,
	/// redraw, report.
	/// </summary>
	public void buyCurrentItem()
	{
		if (chooseCharacter)
		{
			buyCurrentCharacter();
		}
		else if (chooseHat)
		{
			buyCurrentHat();
		}
		else if (chooseCollar)
		{
			buyCurrentCollar();
		}
		else if (chooseGlasses)
		{
			buyCurrentGlasses();
		}
	}

	private void buyCurrentCharacter()
	{
		int gems = MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].gems;
		int gold = MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].gold;
		// A gems price is checked before a gold price. If the balance is short, openShop is called
		// and the method returns with nothing charged or unlocked. For example, a price of 50 gems
		// with a balance of 80 leaves 30 and adds 50 to total gems spent.
		if (gems > 0)
		{
			int gems2 = PrefsKeysMain.getGems();
			if (gems2 >= gems)
			{
				PrefsKeysMain.setGems(gems2 - gems);
				GeneralStatsCounter.Instance.addTotalGemsSpent(gems);
			}
			else
			{
				openShop();
				return;
			}
		}
		else if (gold > 0)
		{
			int gold2 = PrefsKeysMain.getGold();
			if (gold2 >= gold)
			{
				PrefsKeysMain.setGold(gold2 - gold);
				GeneralStatsCounter.Instance.addTotalGoldSpent(gold);
			}
			else
			{
				openShop();
				return;
			}
		}
		else
		{
			Debug.LogWarning("character " + MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName + " has both gems and gold == 0!");
		}
		// When both prices are zero, only a warning is logged and the item is still unlocked
		// without a charge.
		ownedCharacter = currentCharacter;
		MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].prefsParams.unlocked = true;
		MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].prefsParams.purchased = true;
		// Flags are saved under the characterNumber, not the list position.
		MainCharacters.Instance.saveCharacterPrefs(CharacterInitialization[currentCharacter].characterNumber);
		// Redrawing after unlocking swaps the price display for the Play button.
		showCharacter(currentCharacter);
		string displayName = MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName;
		AnalyticsController.reportBuy(AnalyticsController.character_tag, displayName);
	}

	private void buyCurrentHat()
	{
		int gems = StuffSingleton.Instance.hats[currentHat].gems;
		int gold = StuffSingleton.Instance.hats[currentHat].gold;
		if (gems > 0)
		{
			int gems2 = PrefsKeysMain.getGems();
			if (gems2 >= gems)
			{
				PrefsKeysMain.setGems(gems2 - gems);
				GeneralStatsCounter.Instance.addTotalGemsSpent(gems);
			}
			else
			{
				openShop();
				return;
			}
		}
		else if (gold > 0)
		{
			int gold2 = PrefsKeysMain.getGold();
			if (gold2 >= gold)
			{
				PrefsKeysMain.setGold(gold2 - gold);
				GeneralStatsCounter.Instance.addTotalGoldSpent(gold);
			}
			else
			{
				openShop();
				return;
			}
		}
		else
		{
			Debug.LogWarning("Hat " + MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName + " has both gems and gold == 0!");
		}
		ownedHat = currentHat;
		StuffSingleton.Instance.hats[currentHat].prefsParams.unlocked = true;
		StuffSingleton.Instance.hats[currentHat].prefsParams.purchased = true;
		// Accessory prefs are saved by the raw list index and the stuff type.
		StuffSingleton.Instance.saveStuffPrefs(currentHat, PrefsKeys.StuffType.Hat);
		showHat(currentHat);
		string displayName = StuffSingleton.Instance.hats[currentHat].displayName;
		AnalyticsController.reportBuy(AnalyticsController.hat_tag, displayName);
	}

	private void buyCurrentCollar()
	{
		int gems = StuffSingleton.Instance.collars[currentCollar].gems;
		int gold = StuffSingleton.Instance.collars[currentCollar].gold;
		if (gems > 0)
		{
			int gems2 = PrefsKeysMain.getGems();
			if (gems2 >= gems)
			{
				PrefsKeysMain.setGems(gems2 - gems);
				GeneralStatsCounter.Instance.addTotalGemsSpent(gems);
			}
			else
			{
				openShop();
				return;
			}
		}
		else if (gold > 0)
		{
			int gold2 = PrefsKeysMain.getGold();
			if (gold2 >= gold)
			{
				PrefsKeysMain.setGold(gold2 - gold);
				GeneralStatsCounter.Instance.addTotalGoldSpent(gold);
			}
			else
			{
				openShop();
				return;
			}
		}
		else
		{
			Debug.LogWarning("Collar " + MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName + " has both gems and gold == 0!");
		}
		ownedCollar = currentCollar;
		StuffSingleton.Instance.collars[currentCollar].prefsParams.unlocked = true;
		StuffSingleton.Instance.collars[currentCollar].prefsParams.purchased = true;
		StuffSingleton.Instance.saveStuffPrefs(currentCollar, PrefsKeys.StuffType.Collar);
		showCollar(currentCollar);
		string displayName = StuffSingleton.Instance.collars[currentCollar].displayName;
		AnalyticsController.reportBuy(AnalyticsController.collar_tag, displayName);
	}

	private void buyCurrentGlasses()
	{
		int gems = StuffSingleton.Instance.glasses[currentGlasses].gems;
		int gold = StuffSingleton.Instance.glasses[currentGlasses].gold;
		if (gems > 0)
		{
			int gems2 = PrefsKeysMain.getGems();
			if (gems2 >= gems)
			{
				PrefsKeysMain.setGems(gems2 - gems);
				GeneralStatsCounter.Instance.addTotalGemsSpent(gems);
			}
			else
			{
				openShop();
				return;
			}
		}
		else if (gold > 0)
		{
			int gold2 = PrefsKeysMain.getGold();
			if (gold2 >= gold)
			{
				PrefsKeysMain.setGold(gold2 - gold);
				GeneralStatsCounter.Instance.addTotalGoldSpent(gold);
			}
			else
			{
				openShop();
				return;
			}
		}
		else
		{
			Debug.LogWarning("Glasses " + MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName + " has both gems and gold == 0!");
		}
		ownedGlasses = currentGlasses;
		StuffSingleton.Instance.glasses[currentGlasses].prefsParams.unlocked = true;
		StuffSingleton.Instance.glasses[currentGlasses].prefsParams.purchased = true;
		StuffSingleton.Instance.saveStuffPrefs(currentGlasses, PrefsKeys.StuffType.Glasses);
		showGlasses(currentGlasses);
		string displayName = StuffSingleton.Instance.glasses[currentGlasses].displayName;
		AnalyticsController.reportBuy(AnalyticsController.glasses_tag, displayName);
	}

	/// <summary>
	/// Switches to the character tab. Any accessory previews that are not owned are put back, the
	/// character is drawn last so its name and price show, and the camera zoom is turned off.
	/// </summary>
	public void radioButtonChooseCharacter()
	{
		chooseCharacter = true;
		chooseHat = false;
		chooseCollar = false;
		chooseGlasses = false;
		if (currentCharacter > 0)
		{
			customizationGUI.showLeftArrow(true);
		}
		else
		{
			customizationGUI.showLeftArrow(false);
		}
		if (currentCharacter < CharacterInitialization.Count - 1)
		{
			customizationGUI.showRightArrow(true);
		}
		else
		{
			customizationGUI.showRightArrow(false);
		}
		// The check skips redraws for kinds that were not previewed.
		if (currentHat != ownedHat)
		{
			currentHat = ownedHat;
			showHat(ownedHat);
		}
		if (currentCollar != ownedCollar)
		{
			currentCollar = ownedCollar;
			showCollar(ownedCollar);
		}
		if (currentGlasses != ownedGlasses)
		{
			currentGlasses = ownedGlasses;
			showGlasses(ownedGlasses);
		}
		showCharacter(currentCharacter);
		characterZoom.zoom(false);
	}

	/// <summary>
	/// Switches to the collar tab. A previewed character and the other accessories return to their
	/// owned values, then the collar is drawn last. This is the only tab that calls zoom(true).
	/// </summary>
	public void radioButtonChooseCollar()
	{
		chooseCharacter = false;
		chooseHat = false;
		chooseCollar = true;
		chooseGlasses = false;
		// Left is offered only when the index is above none; right only while it is below the last
		// collar.
		if (currentCollar > -1)
		{
			customizationGUI.showLeftArrow(true);
		}
		else
		{
			customizationGUI.showLeftArrow(false);
		}
		if (currentCollar < CollarInitialization.Count - 1)
		{
			customizationGUI.showRightArrow(true);
		}
		else
		{
			customizationGUI.showRightArrow(false);
		}
		if (currentCharacter != ownedCharacter)
		{
			currentCharacter = ownedCharacter;
			showCharacter(ownedCharacter);
		}
		if (currentGlasses != ownedGlasses)
		{
			currentGlasses = ownedGlasses;
			showGlasses(ownedGlasses);
		}
		if (currentHat != ownedHat)
		{
			currentHat = ownedHat;
			showHat(ownedHat);
		}
		showCollar(currentCollar);
		characterZoom.zoom(true);
	}

	/// <summary>
	/// Switches to the hat tab, with the same restore-then-draw order and no zoom.
	/// </summary>
	public void radioButtonChooseHat()
	{
		chooseCharacter = false;
		chooseHat = true;
		chooseCollar = false;
		chooseGlasses = false;
		if (currentHat > -1)
		{
			customizationGUI.showLeftArrow(true);
		}
		else
		{
			customizationGUI.showLeftArrow(false);
		}
		if (currentHat < HatInitialization.Count - 1)
		{
			customizationGUI.showRightArrow(true);
		}
		else
		{
			customizationGUI.showRightArrow(false);
		}
		if (currentCharacter != ownedCharacter)
		{
			currentCharacter = ownedCharacter;
			showCharacter(ownedCharacter);
		}
		if (currentCollar != ownedCollar)
		{
			currentCollar = ownedCollar;
			showCollar(ownedCollar);
		}
		if (currentGlasses != ownedGlasses)
		{
			currentGlasses = ownedGlasses;
			showGlasses(ownedGlasses);
		}
		showHat(currentHat);
		characterZoom.zoom(false);
	}

	/// <summary>
	/// Switches to the glasses tab, with the same restore-then-draw order and no zoom.
	/// </summary>
	public void radioButtonChooseGlasses()
	{
		chooseCharacter = false;
		chooseHat = false;
		chooseCollar = false;
		chooseGlasses = true;
		if (currentGlasses > -1)
		{
			customizationGUI.showLeftArrow(true);
		}
		else
		{
			customizationGUI.showLeftArrow(false);
		}
		if (currentGlasses < GlassesInitialization.Count - 1)
		{
			customizationGUI.showRightArrow(true);
		}
		else
		{
			customizationGUI.showRightArrow(false);
		}
		if (currentCharacter != ownedCharacter)
		{
			currentCharacter = ownedCharacter;
			showCharacter(ownedCharacter);
		}
		if (currentCollar != ownedCollar)
		{
			currentCollar = ownedCollar;
			showCollar(ownedCollar);
		}
		if (currentHat != ownedHat)
		{
			currentHat = ownedHat;
			showHat(ownedHat);
		}
		showGlasses(currentGlasses);
		characterZoom.zoom(false);
	}

	private void showPlayButton(bool show)
	{
		customizationGUI.showPlay(show);
	}

	/// <summary>
	/// Draws the active tab's item last, so the name, price and Play button are that tab's.
	/// </summary>
	private void showActiveItem()
	{
		// The character tab needs nothing here, since callers draw the character last.
		if (chooseHat)
		{
			showHat(currentHat);
		}
		else if (chooseCollar)
		{
			showCollar(currentCollar);
		}
		else if (chooseGlasses)
		{
			showGlasses(currentGlasses);
		}
	}

	/// <summary>
	/// Returns true only when the character and every equipped accessory are unlocked; an accessory
	/// at -1 is skipped.
	/// </summary>
	private bool checkIfStuffIsAvailable()
	{
		if (currentHat > -1 && !StuffSingleton.Instance.hats[currentHat].prefsParams.unlocked)
		{
			return false;
		}
		if (currentCollar > -1 && !StuffSingleton.Instance.collars[currentCollar].prefsParams.unlocked)
		{
			return false;
		}
		if (currentGlasses > -1 && !StuffSingleton.Instance.glasses[currentGlasses].prefsParams.unlocked)
		{
			return false;
		}
		if (!MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].prefsParams.unlocked)
		{
			return false;
		}
		return true;
	}

	public void play()
	{
		if (!checkIfStuffIsAvailable())
		{
			showPlayButton(false);
		}
		// The character is stored by characterNumber and the accessories by raw index, which are
		// the forms showSelectedCharacter reads back. The current values are stored, not the owned
		// ones.
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Character, CharacterInitialization[currentCharacter].characterNumber);
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Hat, currentHat);
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Collar, currentCollar);
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Glasses, currentGlasses);

		// Once level 0 of the House type has been played, the player goes to the level chooser;
		// otherwise that level is loaded directly.
		if (PrefsKeys.getLevelKeyBool(new LevelParams(PrefsKeys.LevelType.House, 0, 0), PrefsKeys.LevelKey.Played))
		{
			Application.LoadLevel(SceneManager.chooseLevel);
		}
		else
		{
			Levels.Instance.loadLevel(new LevelParams(PrefsKeys.LevelType.House, 0, 0), true, false);
		}
	}

	/// <summary>
	/// Each call toggles photo mode. Entering it only hides Play. Leaving it redraws everything,
	/// then showActiveItem puts back the active tab's name, price and Play state, which the
	/// character draw overwrote.
	/// </summary>
	public void photoTouched()
	{
		photoMode = !photoMode;
		customizationGUI.showPhotoMode(photoMode);
		if (!photoMode)
		{
			showHat(currentHat);
			showCollar(currentCollar);
			showGlasses(currentGlasses);
			showCharacter(currentCharacter);
			showActiveItem();
		}
		else
		{
			showPlayButton(false);
		}
	}

	public void takePhoto()
	{
		// Posts a screenshot with a localized title and description; the outcome arrives through
		// the social callbacks below.
		SocialControllerPro.Instance.postTWScreenShot(GlobalURLs.getGameLinkWithPlatform(), Localization.Get("twitter title"), Localization.Get("twitter description"));
	}

	/// <summary>
	/// A coroutine that waits the given number of seconds, then asks InfoFeedback to check the
	/// connection.
	/// </summary>
	private IEnumerator showLoading(float time)
	{
		yield return new WaitForSeconds(time);
		InfoFeedback.Instance.checkInternetConnection(null, string.Empty, string.Empty);
	}

	public void openShop()
	{
	}

	/// <summary>
	/// Opens the in-app panel, hides Play and parks every character. closeShop brings them back.
	/// </summary>
	public void showInapps()
	{
		customizationGUI.showInApps(true);
		showPlayButton(false);
		hideCharacter();
	}

	/// <summary>
	/// Accessories are drawn before the character so they attach to the right grips and the
	/// character's name and price remain.
	/// </summary>
	public void closeShop()
	{
		customizationGUI.showInApps(false);
		showHat(currentHat);
		showCollar(currentCollar);
		showGlasses(currentGlasses);
		showCharacter(currentCharacter);
	}

	/// <summary>
	/// Parks only the characters. Accessories that are parented to grips stay where they are, and
	/// LockedCharacter is not moved.
	/// </summary>
	private void hideCharacter()
	{
		int count = CharacterInitialization.Count;
		Vector3 localPosition = new Vector3(0f, HIDE_POSITION_Y, 0f);
		for (int i = 0; i < count; i++)
		{
			CharacterInitialization[i].transform.localPosition = localPosition;
		}
	}

	/// <summary>
	/// Clears the current and owned accessory indexes together, so a later tab switch does not
	/// restore the old items. The price and Play state change only if an accessory tab is active.
	/// </summary>
	public void takeEverythingOff()
	{
		currentHat = -1;
		currentGlasses = -1;
		currentCollar = -1;
		ownedHat = -1;
		ownedGlasses = -1;
		ownedCollar = -1;
		showHat(-1);
		showGlasses(-1);
		showCollar(-1);
	}

	/// <summary>
	/// Posts a screenshot to Facebook with localized title and description. The results come back
	/// through the same callbacks as Twitter.
	/// </summary>
	public void facebookShare()
	{
		SocialControllerPro.Instance.postFBScreenShot(Localization.Get("https://www.facebook.com/pages/Pet-Game-Page/000000000000000"), Localization.Get("facebook title"), Localization.Get("facebook description"), "http://promo.example/promo.jpg");
	}

	/// <summary>
	/// Each social result callback shows its message, hides the Twitter share button and parks the
	/// characters. closeSocialPopup draws them again.
	/// </summary>
	public void authorizationFailed()
	{
		customizationGUI.authorizationFailed();
		customizationGUI.showTwitterShareButton(false);
		hideCharacter();
	}

	public void postSuccess()
	{
		customizationGUI.postSuccess();
		customizationGUI.showTwitterShareButton(false);
		hideCharacter();
	}

	public void postCanceled()
	{
		customizationGUI.postCanceled();
		customizationGUI.showTwitterShareButton(false);
		hideCharacter();
	}

	public void postFailed()
	{
		customizationGUI.postFailed();
		customizationGUI.showTwitterShareButton(false);
		hideCharacter();
	}

	/// <summary>
	/// Leaves photo mode, closes the popup and redraws, with the active tab's item drawn last.
	/// </summary>
	public void closeSocialPopup()
	{
		customizationGUI.showPhotoMode(false);
		photoMode = false;
		customizationGUI.hideSocialInfoPopup();
		showHat(currentHat);
		// Glasses are redrawn here only on their own tab, unlike in photoTouched and closeShop.
		showCollar(currentCollar);
		showCharacter(currentCharacter);
		showActiveItem();
	}

	public void backToMenu()
	{
		// The owned values are saved, not the current ones, so a locked item that is only being
		// previewed is never stored as the selection. ownedCharacter is a list position and is
		// converted to its characterNumber here.
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Character, CharacterInitialization[ownedCharacter].characterNumber);
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Hat, ownedHat);
        PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Collar, ownedCollar);
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Glasses, ownedGlasses);
		Application.LoadLevel(SceneManager.mainMenu);
	}

	private void setCharacterStats(CharacterData charData)
	{
		characterStats.setStatsFromCharacter(charData);
	}

	public void buyFull()
	{
		customizationGUI.openBuyFullPanel(true);
	}

	public void closeBuyFull()
	{
		customizationGUI.openBuyFullPanel(false);
	}

	/// <summary>
	/// Opens the store page for the full game through Application.OpenURL.
	/// </summary>
	public void openFullGameURL()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petgame");
	}
}
