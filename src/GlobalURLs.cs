/*
 * Holds fixed link strings for social pages, promo images and store listings as constants, plus
 * two accessors that return the store links used for the game and for other games.
 */
using UnityEngine;

public static class GlobalURLs {
	
	public const string TWITTER_PAGE = "https://twitter.com/ExampleGameStudio";
	public const string FACEBOOK_PAGE = "https://www.facebook.com/pages/Example-Game/100000000000000";

	public const string PROMO_SCREEN_LINK = "http://media.studio.example/promo.jpg";
	public const string RECORD_SCREEN_LINK = "http://media.studio.example/record.jpg";
	
	public const string FULL_GAME_LINK = "https://play.google.com/store/apps/details?id=com.examplestudio.examplegame";
	public const string OTHER_GAMES_LINK = "https://itunes.apple.com/artist/example-studio/id000000000";
	public const string OTHER_GAMES_LINK_GP = "https://play.google.com/store/apps/developer?id=Example%20Studio";
	
	public const string IOS_GAME_LINK = "https://play.google.com/store/apps/details?id=com.examplestudio.examplegame";
	public const string ANDROID_GAME_LINK = "https://play.google.com/store/apps/details?id=com.examplestudio.examplegame";
	
	/// <summary>
	/// Always returns ANDROID_GAME_LINK; the first assignment is replaced before the return.
	/// </summary>
	public static string getGameLinkWithPlatform() {
		string url = OTHER_GAMES_LINK;
		
		url = ANDROID_GAME_LINK;
		
		return url;
	}
	
	/// <summary>
	/// Always returns OTHER_GAMES_LINK_GP, whatever the platform.
	/// </summary>
	public static string getOtherGamesLinkWithPlatform() {
		
		string url = OTHER_GAMES_LINK;
		
		url = OTHER_GAMES_LINK_GP;
		
		return url;
	}	
}
