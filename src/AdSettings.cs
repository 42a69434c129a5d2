/// <summary>
/// Holds ad configuration as public compile-time constants: a Unity Ads game ID string per
/// platform, iOS and Android interstitial and video thresholds, and one boolean flag.
/// </summary>
public class AdSettings
{
    public const string unity_ads_android = "UNITY_ADS_ANDROID_GAME_ID";
    public const string unity_ads_IOS = "UNITY_ADS_IOS_GAME_ID";
    public const float threshold_start_first_inter_IOS = 150f;
    public const float threshold_start_next_inter_IOS = 45f;
    public const float threshold_normal_inter_IOS = 150f;
    public const float threshold_start_first_video_IOS = 150f;
    public const float threshold_start_next_video_IOS = 45f;
    public const float threshold_normal_video_IOS = 150f;

    /// <summary>
    /// Android repeats the iOS threshold set with lower values: 60 for first and normal and 5 for
    /// next, against 150 and 45 on iOS.
    /// </summary>
    public const float threshold_start_first_inter_android = 60f;
    public const float threshold_start_next_inter_android = 5f;
    public const float threshold_normal_inter_android = 60f;
    public const float threshold_start_first_video_android = 60f;
    public const float threshold_start_next_video_android = 5f;
    public const float threshold_normal_video_android = 60f;

	public const bool hard_admob_ads = true;
}
