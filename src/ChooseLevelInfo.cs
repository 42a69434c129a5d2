/*
 * Fills a level info panel: it shows one star sprite per earned star, a localized score label with
 * the record, and keeps the level.
 */
using UnityEngine;

public class ChooseLevelInfo : MonoBehaviour
{
    public UISprite[] stars;
    public UILabel record;

    public LevelParams level;
	private void Start ()
	{	
	}
	public void setLevelData(int stars, int record, LevelParams level)
	{		
		// Sets every sprite, so going from 3 stars to 1 hides the last two.
		for (int i = 0; i < this.stars.Length; i++)
		{
			if (i < stars)
			{
				this.stars[i].enabled = true;
			}
			else
			{
				this.stars[i].enabled = false;
			}
		}
        this.record.text = Localization.Get("your score") + ": " + record;
        this.level = level;
	}
}
