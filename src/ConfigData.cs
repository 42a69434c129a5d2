/*
 * Groups compile-time constants for build flags, gold and gem multipliers and store app
 * identifiers. Because they are const, their values are compiled into every place that uses them,
 * so a change needs a rebuild of that code.
 */
using UnityEngine;

public static class ConfigData
{
	public const bool DEBUG_MODE = false;

	public const bool LITE_VERSION = true;

	public const bool ADS_ENABLED = true;

	public const bool INAPPS_ENABLED = false;

	public const int GOLD_MULTIPLIER = 2;

	public const int GEMS_MULTIPLIER = 2;

	public const bool EVERYPLAY_ENABLED = false;

	public const bool SINGLE_LEVEL = false;

	public const bool RATER_POPUP_ENABLED = false;

	public const int IOS_APP_ID = 0;

	public const string ANDROID_APP_ID = "YOUR_ANDROID_APP_ID";

	public const bool FACEBOOK_ENABLED = false;

	public const bool TWITTER_ENABLED = false;

	public const bool SHOW_UPGRADE_CHARACTER_POPUP = false;
}
