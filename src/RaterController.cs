/*
 * Holds static settings for the rating prompt, such as store URLs, level-load thresholds and ask
 * limits, and records what the player does with the prompt in PrefsKeysMain.
 */
using UnityEngine;

public class RaterController : MonoBehaviour
{
	public static string	iosReviewURL 					= "itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=";
	
	public static string	iosReviewURLiOS7				= "itms-apps://itunes.apple.com/app/id";
	
	public static string	iosReviewURLiOS8				= "itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=";
	public static string	iosReviewURLiOS8Sufix			= "&onlyLatestVersion=true&pageNumber=0&sortOrdering=1&type=Purple+Software";
	
	public static bool		ios7ByDefault					= true;
	
	public static string	androidRatingUrl				= "market://details?id=";
	public static string	androidRatingUrlSufix			= "/";
	
	public static int		requiredLevelLoadsFirstTime		= 20;
	public static int 		requiredLevelLoadsNextTime		= 100;
	
	public static int 		maxAskCount						= 2;
	
	public static bool		recordRequired					= true;
	
	public static int		starsRequired					= 1;
	
	public static bool shouldAskForRater(bool isrecord, int stars)
	{
		return false;
	}
	
	/// <summary>
	/// Adds one to the asked count and stores the current level-load count, so the number of loads
	/// at the last prompt is kept.
	/// </summary>
	public static void saveRaterDisplayed()
	{
		PrefsKeysMain.increaseRaterAskedCount(1);
		PrefsKeysMain.setRaterWasAskedAtSceneCount(PrefsKeysMain.getLevelsLoaded(0));
	}
	
	/// <summary>
	/// Records that the player accepted, then opens the Android market page built from
	/// androidRatingUrl and a fixed package id.
	/// </summary>
	public static void raterYesClicked()
	{
		PrefsKeysMain.setRaterYesWasClicked(true);
		
		string url = string.Empty;
		
		url = androidRatingUrl + "com.eltatra.bunnysimulator.free";
		
		Application.OpenURL(url);
	}
}
