/*
 * Static helpers send score, social, purchase and in-app events to GoogleAnalytics.Client, with
 * the string tags below as event fields. Each report does nothing while Client is null, so calls
 * made before it exists are lost.
 */
using UnityEngine;

public class AnalyticsController  {

	static string score_tag = "score";
	static string highscore_tag = "highScore";
	
	static string score_tag_action = "timeChallengeScore";
	static string record_tag_action = "timeChallengeRecord";

	static string facebook_link_post_tag = "facebook link post";
	static string facebook_tag = "facebook";

	static string buy_tag = "buyItem";
	public static string character_tag = "character";
	public static string hat_tag = "hat";
	public static string collar_tag = "collar";
	public static string glasses_tag = "glasses";

	public static string level_tag = "level";

	public static int maxScoreValue = 50000;

	/// <summary>
	/// Scores above maxScoreValue are dropped when the cap is positive: 60000 is not sent, 50000
	/// is, and a cap of 0 sends everything. Records use highScore with the record action; other
	/// scores carry the character name.
	/// </summary>
	public static void reportScore(string level, int score_int, string characterName,bool isRecord) {
	
		if (score_int > maxScoreValue && maxScoreValue > 0)
			return;

		if (GoogleAnalytics.Client != null)
		{
			if (isRecord){
				GoogleAnalytics.Client.SendEventHit (highscore_tag, level, record_tag_action, score_int);
			} else {
				GoogleAnalytics.Client.SendEventHit (score_tag, level, characterName, score_int);
			}
			
		}
	}

	public static void reportFacebookTry(string facebook_userid) {

		if (GoogleAnalytics.Client != null)
		{
			// The user id is passed in both of the later positions.
			GoogleAnalytics.Client.SendSocialHit (facebook_link_post_tag, facebook_userid, facebook_userid);
			
		}
	}

	public static void reportBuy(string category, string item_name) {

		if (GoogleAnalytics.Client != null)
		{
			GoogleAnalytics.Client.SendEventHit (buy_tag, category, item_name, 1);
		}
	}

	static string in_app_tag = "inAppPurchase";
	static string in_app_bought_tag = "inappBought";

	public static void reportInapp(string item_name, int inapp_price) {

		if (GoogleAnalytics.Client != null)
		{
			GoogleAnalytics.Client.SendEventHit (in_app_tag, in_app_bought_tag, item_name, inapp_price);
		}
	}
	
}
