/*
 * Drives the level-selection screen. chooseLevel reads the level's LevelPrefs from
 * Levels.Instance. An unlocked level loads at once. A locked one dims the screen, blocks the shop
 * and back buttons, and opens the unlock popup with the level and star count that
 * findUnlockRequirements reports. The shop and the popups each change the same shared pieces: the
 * background animation, the nine level-panel animations and the two button colliders. Each close
 * method puts those pieces back, so every open call should be paired with its matching close call.
 */
using UnityEngine;

public class ChooseLevelController : MonoBehaviour
{
    public PanelAnimationInfo backgroundAnimation;
    public PanelAnimationInfo streetAnimation;
    public PanelAnimationInfo house1Animation;
    public PanelAnimationInfo house1GardenAnimation;
    public PanelAnimationInfo house2GardenAnimation;
    public PanelAnimationInfo house2Floor2Animation;
    public PanelAnimationInfo house2Floor1Animation;
    public PanelAnimationInfo house3Floor2Animation;
    public PanelAnimationInfo house3Floor1Animation;
    public PanelAnimationInfo house3GardenAnimation;
    public PanelAnimationInfo shopButtonAnimation;
    public PanelAnimationInfo backButtonAnimation;
    public UnlockLevelPopup unlockLevelPopup;
    public InAppGUIController inAppController;
    /// <summary>
    /// Disabled by closeLevelInfo, which checks it for null first because nothing here assigns it.
    /// </summary>
    private UITexture currentLevelTexture;

    private void Start()
    {      
    }

    /// <summary>
    /// Entry point for a level button; only LevelPrefs.unlocked decides the branch, and the other
    /// prefs read here are not used.
    /// </summary>
    public void chooseLevel(LevelParams level)
    {
        LevelPrefs p = Levels.Instance.getLevelPrefs(level);
        int stars = p.stars;
        bool unlocked = p.unlocked;
		bool played = p.played;
		int record = p.record;
        
        if (unlocked)
        {
            startSelectedLevel(level);   
        }
        else
        {
            //enable the popuponui
           shopButtonAnimation.enableCollider(false);
            backButtonAnimation.enableCollider(false);           
            backgroundAnimation.Animate(true, false);
            // findUnlockRequirements must assign requir through its out parameter, so the popup
            // receives the required level and stars from that call, not these zeros.
            LevelUnlockRequirments requir = new LevelUnlockRequirments(level, 0,0);
            Levels.Instance.findUnlockRequirements(level, out requir); 
            unlockLevelPopup.showLockedDoorPopup(level, requir.level, requir.stars);
            
        }
    }
    /// <summary>
    /// Buys the level only when the balance covers the full cost; for example, holding 10 gems with
    /// a cost of 10 passes because the test is &gt;=. Otherwise control goes to showShop.
    /// </summary>
    public void buyCurrentLevel(int gemCost, LevelParams levelToUnlock)
    {
        int gemsHave = PrefsKeysMain.getGems();
        if (gemsHave >= gemCost)    //buy
        {
            // Deducts the gems by adding the negated cost, before the unlock call.
            PrefsKeysMain.addGems(-gemCost);    //spend moneys
            LevelUnlockController.unlockLevel(gemCost, levelToUnlock);
        }
        else
        {
            showShop();
            
        }
    }
    /// <summary>
    /// Undoes the popup setup from chooseLevel: the background returns, the level panels show, the
    /// colliders come back and the popup hides.
    /// </summary>
    public void closeUnlockLevelPopup()
    {
        backgroundAnimation.Animate(false, false);
        animateLevelButtons(true);
        shopButtonAnimation.enableCollider(true);
        backButtonAnimation.enableCollider(true);
        unlockLevelPopup.hideLockedDoorPopup();
    }   
    /// <summary>
    /// Returns the screen to the level map after the info view, turning off currentLevelTexture
    /// when it is set.
    /// </summary>
    public void closeLevelInfo()
    {
        backgroundAnimation.Animate(false, false);
        animateLevelButtons(true);
        if (currentLevelTexture != null)
            currentLevelTexture.enabled = false;
        shopButtonAnimation.enableCollider(true);
        backButtonAnimation.enableCollider(true);        
    }
    #region shop
    public void showShop()
    {
    }
    /// <summary>
    /// Opens the in-app popup and hides the level map behind it; closeShop reverses each of these
    /// steps.
    /// </summary>
    public void actualShopShow()
    {
        inAppController.showPopup(true);
        backgroundAnimation.Animate(true, false);
        animateLevelButtons(false);
        shopButtonAnimation.enableCollider(false);
        backButtonAnimation.enableCollider(false);
    }

    public void closeShop()
    {
        inAppController.showPopup(false);
        backgroundAnimation.Animate(false, false);
        animateLevelButtons(true);
        shopButtonAnimation.enableCollider(true);
        backButtonAnimation.enableCollider(true);
    }
	#endregion
    /// <summary>
    /// Shows or hides all nine level panels together with the same flag; the background and the
    /// button colliders are left to the callers.
    /// </summary>
    private void animateLevelButtons(bool show)
    {
        streetAnimation.Animate(show, false);
        house1Animation.Animate(show, false);
        house1GardenAnimation.Animate(show, false);
        house2GardenAnimation.Animate(show, false);
        house2Floor2Animation.Animate(show, false);
        house2Floor1Animation.Animate(show, false);
        house3Floor2Animation.Animate(show, false);
        house3Floor1Animation.Animate(show, false);
        house3GardenAnimation.Animate(show, false);

    }

    public void startSelectedLevel(LevelParams level)
    {
        Levels.Instance.loadLevel(level);
    }
    /// <summary>
    /// Loads the Map level with both numeric LevelParams values at 0, without consulting its prefs.
    /// </summary>
    public void startStreetLevel()
    {
        Levels.Instance.loadLevel(new LevelParams(PrefsKeys.LevelType.Map,0,0));
    }
    public void backToCatCustomization()
    {
        // Leaves the level screen by loading the scene named by SceneManager.catCustomization.
        Application.LoadLevel(SceneManager.catCustomization);
    }
}
