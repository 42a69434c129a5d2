/*
 * Sets up one level button on the level map. Start collects the three star sprites from the stars
 * children, then reads the level's prefs. It turns on one star per earned star and gives unlocked
 * levels the glowing button sprite. Unlocked levels that have not been played also get a pulse
 * animation. Locked levels switch their house-number and icon sprites to the grey variants.
 */
using UnityEngine;

public class ChooseLevelData : MonoBehaviour {
    /// <summary>
    /// Suffix added to sprite names for locked levels, so an icon named "icon" becomes "icon_g";
    /// the atlas must contain that variant.
    /// </summary>
    private const string GREY_SCALE = "_g";
    private const string UNLOCKED_LEVEL_SPRITE_NAME = "cat_sim_levels_circle_glow_half_blue";
    public AnimationClip pulseAnimation;
    public Transform stars;
    private UISprite[] starSprites;
    public UISprite buttonSprite;
    public UISprite houseNumber;
    public UISprite levelIcon;

    public LevelParams level;
	
	private void Start () {
        starSprites = new UISprite[3];
        getStarsFromTransform(stars, starSprites);
        setDataFromPrefs(level, starSprites, buttonSprite);
	}
    private void setDataFromPrefs(LevelParams level, UISprite[] levelStars, UISprite buttonSprite)
    {
        LevelPrefs p = Levels.Instance.getLevelPrefs(level);
        int stars = p.stars;
        bool unlocked = p.unlocked;
		bool played = p.played;
		int record = p.record;
        // Turns on sprites from the first one up; stars must be 0 to 3, and each used slot needs
        // its child found by getStarsFromTransform.
        for (int i = 0; i < stars; i++)
        {
            levelStars[i].enabled = true;
        }
        if (unlocked)
        {
            buttonSprite.spriteName = UNLOCKED_LEVEL_SPRITE_NAME;
            // Sets the UIButton's normal sprite as well, so the button does not swap back to the
            // old sprite after a hover or press.
            buttonSprite.GetComponent<UIButton>().normalSprite = UNLOCKED_LEVEL_SPRITE_NAME;
            if (!played)
            {
                // Adds a new Animation component at runtime and plays the pulse clip registered
                // under the name "pulse".
                Animation anim = buttonSprite.transform.gameObject.AddComponent<Animation>();
                anim.AddClip(pulseAnimation, "pulse");
                anim.Play("pulse");
            }
        }
        else
        {
            houseNumber.spriteName = houseNumber.spriteName + GREY_SCALE;
            levelIcon.spriteName = levelIcon.spriteName + GREY_SCALE;
        }
    }

    private void getStarsFromTransform(Transform Stars, UISprite[] starSprites)
    {
        // Matches children by exact name, so their hierarchy order does not matter; children with
        // any other name are ignored.
        foreach(Transform st in Stars)
        {
            if(st.name == "Star1")
            {
                starSprites[0] = st.GetComponent<UISprite>();
            }
            if(st.name == "Star2")
            {
                starSprites[1] = st.GetComponent<UISprite>();
            }
            if(st.name == "Star3")
            {
                starSprites[2] = st.GetComponent<UISprite>();
            }            
        }
    }
}
