/*
 * Picks and shows a full-screen ad, trying a Unity Ads video first and a GoogleMobileAd
 * interstitial second, and then tells LoadingController that the ad flow is over. One instance,
 * kept across scene loads, holds the load flag and time stamps that the ad callbacks update and
 * showAd reads. Init runs from Awake, preloads both networks and schedules reload retries. The
 * listener is released at once when nothing is shown, or later from an ad callback.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnionAssets.FLE;

//отображение рекламы в отдельном компоненте, с полным контролировм частоты показа рекламы и выбором типа рекламы
public class AdvancedAds : MonoBehaviour {
	
	/// <summary>
	/// Set by the loaded event and cleared by initAdmob and the open, close and failed-load events;
	/// showInterstitial reads it to decide between showing and loading.
	/// </summary>
	private bool admob_intestitial_loaded; //загружен ли admob Interstitial
	private bool chartboost_intestitial_loaded; //загружен ли chartboost Interstitial
	private bool chartboost_video_loaded; //загружен ли chartboost Video
	
	
	private float video_time_stamp; //временная отметка последнего видео
	/// <summary>
	/// Time.time of the last shown ad of either kind, starting at Init; it gates the interstitial
	/// in tryToShowAd.
	/// </summary>
	private float ad_time_stamp;    //временная отметка последнего показа
	/// <summary>
	/// Reset at the start of each showAd; once true, a callback rather than showAd must release the
	/// listener.
	/// </summary>
	private bool try_show_admob;    //показ admob banner был сделан
	
	public bool debug_logs_enabled;  //if true show debug logs
	
	private static AdvancedAds instance;
	/// <summary>
	/// The lookup tries any loaded AdvancedAds, then a GameObject named AdvancedAds, then creates a
	/// new one.
	/// </summary>
	public static AdvancedAds Instance{
		get{
			if (instance == null){
				instance = GameObject.FindObjectOfType<AdvancedAds>();
				if (instance == null){
					GameObject go = GameObject.Find("AdvancedAds");
					if (go != null){
						instance = go.GetComponent<AdvancedAds>();
					}
				}
				if (instance == null){
					GameObject go = new GameObject("AdvancedAds");
					instance = go.AddComponent<AdvancedAds>();
					instance.debug_logs_enabled = false;
				}
				if (instance != null){
					DontDestroyOnLoad(instance.gameObject);
				}
				
			}
			return instance;
		}
	}
	
	//ads enabled feature
	public static bool getAdsEnabled(){
		return ConnectionChecker.isConnectedToInternet() && PrefsKeysMain.getAdsEnabled() ? true : false;
	}
	
	/// <summary>
	/// Stays true until an ad actually opens or a video ends, and keeps both thresholds at 5
	/// seconds.
	/// </summary>
	bool first_impression = true;

	public void showAd(){
		bool first_session = PrefsKeysMain.getFirstLaunch();
		
		float threshold_video = 9000.0f;
		float threshold_admob = 9000.0f;
		
		try_show_admob = false;
		
		showDebugLog("show ad method");
		
		if (first_session && first_impression){
			threshold_video = 60.0f;
			threshold_admob = 60.0f;
		}
		
		// This branch overrides the first-session values above. Example: at 3 seconds after Init,
		// 3 > 5 is false for both checks, so no ad is shown and the listener is notified at once;
		// at 8 seconds the video is tried.
		if (first_impression) {
			threshold_video = 5f;
			threshold_admob = 5f;
			
		} else {
			threshold_video = 60f;
			threshold_admob = 60f;
		}
		tryToShowAd(threshold_video, threshold_admob);

		// When no ad was attempted, the listener is notified immediately so it does not wait for an
		// ad callback that will never come.
		if (!try_show_admob) {
			videoNotifyExternalSingletons();
		}
	}
	
	/// <summary>
	/// The interstitial is only considered when no video started and more than
	/// interstitialThreshold seconds have passed since ad_time_stamp.
	/// </summary>
	private void tryToShowAd( float videoThreshold, float interstitialThreshold) {
		
		if (checkThresholdAndShowVideo(videoThreshold)) {
			// The video's callback notifies the listener.
			try_show_admob = true;
			return;
		}
		if (Time.time - ad_time_stamp > interstitialThreshold) {
			try_show_admob = true;
			showInterstitial();
			return;
		}
	}
	
	private bool checkThresholdAndShowVideo(float threshold){		
		showDebugLog("checkThresholdVideo");		
		bool show_result = false;		
		if (Time.time - video_time_stamp > threshold){
			showDebugLog("checkThresholdVideo. threshold correct");
			show_result = showVideo();
			if (show_result == false){
				showDebugLog("checkThresholdVideo. wrond result - show interstitial");
				return false;
			}
			return true;
		}
		return false;
	}

//Admob interstitial
	private void showInterstitial(){
		
		try_show_admob = true;

		// An unloaded interstitial can't be shown now, so a load is requested and the listener is
		// released right away.
		if (admob_intestitial_loaded){
			showDebugLog("try show admob interstitial loaded");
			GoogleMobileAd.ShowInterstitialAd();
		} else {
			GoogleMobileAd.StartInterstitialAd();//show admob ad banner natively
			videoNotifyExternalSingletons();
		}
	}

	//запуск видео
	private bool showVideo(){ 
		showDebugLog("show video method");
		if (Advertisement.isReady()){
			showDebugLog("unity ad is ready");
			showUnityAd();
			return true;
		} else {
			return false;
		}

	}

	//показать unity rewarded video
	private void showUnityAd(){
		ShowOptions options = new ShowOptions();
		options.pause = true;
		
		// A failed video falls back to the interstitial; any other result restarts both timers, so
		// the next ad waits the full threshold.
		options.resultCallback = delegate(ShowResult result){
			if (result == ShowResult.Failed){
				showInterstitial();
			} else {
				video_time_stamp = Time.time;
				ad_time_stamp = Time.time;

				first_impression = false;
				videoNotifyExternalSingletons();
			}
			showDebugLog("UnityAd response LOG " + result.ToString());
		};
		
		Advertisement.Show(null, options);
	}
	
	private void videoNotifyExternalSingletons(){
		
		if (LoadingController.Instance!=null){
			LoadingController.Instance.adsFeedBack();
		}		
	}
	
	private void tryToLoadAdMobInterstitial() {
		if (!admob_intestitial_loaded) {
			initAdmobAds ();
		}
	}
	
	private void tryToLoadUnityAd(){
		initUnityAds ();
	}

	void Awake(){
		DontDestroyOnLoad(this);
		Init ();
	}

	void OnEnable () {

	}

	public void Init() {

		ad_time_stamp = Time.time;
		video_time_stamp = Time.time;

		initAdmob ();
		initUnityAds ();

		// The methods are called by name string, so renaming them silently stops the retries:
		// AdMob every 25 s after 10 s, Unity Ads every 30 s after 20 s.
		InvokeRepeating ("tryToLoadAdMobInterstitial", 10, 25.0f);
		InvokeRepeating ("tryToLoadUnityAd", 20, 30.0f);
	}

	void initAdmob() {
		admob_intestitial_loaded = false;
		initAdmobAds();
	}

	void initAdmobAds() {
		// Listeners are added only on the first init, so retries don't register duplicates; later
		// calls only request a load while none is ready.
		if (!GoogleMobileAd.IsInited) {
			GoogleMobileAd.Init();
			GoogleMobileAd.controller.addEventListener("on_interstitial_ad_loaded" , OnAdMobInterstisialsLoaded);
			GoogleMobileAd.controller.addEventListener("on_interstitial_ad_opened" , OnAdMobInterstisialsOpen);
			GoogleMobileAd.controller.addEventListener("on_interstitial_ad_closed" , OnAdMobInterstisialsClosed);
			GoogleMobileAd.controller.addEventListener("on_interstitial_ad_failed_loading" , OnAdMobInterstisialsFailedLoading);
			GoogleMobileAd.LoadInterstitialAd();
		} else {
			if (!admob_intestitial_loaded) {
				GoogleMobileAd.LoadInterstitialAd();
			}
		}
	}

	
	 void initUnityAds(){
			if (Advertisement.isSupported){
			Advertisement.allowPrecache = true;
				if (!Advertisement.isInitialized){
					Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
			}
		} else {
			showDebugLog ("Platform not supported");
		}
		
	} 

	//Admob interstitial methods
	private void OnAdMobInterstisialsLoaded(){
		admob_intestitial_loaded = true;

		showDebugLog("admob interstitial loaded");
	}
	
	/// <summary>
	/// Opening restarts only the interstitial timer and ends the first impression; the video timer
	/// is left as it is.
	/// </summary>
	private void OnAdMobInterstisialsOpen(){
		if (LoadingController.Instance!=null){
			LoadingController.Instance.adsFeedbackAdmobPressed();
		}
		
		ad_time_stamp = Time.time;
		admob_intestitial_loaded = false;

		first_impression = false;
		showDebugLog("admob interstitial open");
	}
	
	private void OnAdMobInterstisialsClosed(){
		if (LoadingController.Instance!=null){
			LoadingController.Instance.adsFeedbackAdmobClosed();
		}
		videoNotifyExternalSingletons ();
		admob_intestitial_loaded = false;
		showDebugLog("admob interstitial closed");
	}
	
	/// <summary>
	/// Clearing the flag lets the next retry request a new load.
	/// </summary>
	private void OnAdMobInterstisialsFailedLoading(){
		videoNotifyExternalSingletons ();
		admob_intestitial_loaded = false;
		showDebugLog("admob interstitial failed loading");
	}

	void OnDisable () {

	}


	private void showDebugLog(string message){
		if (debug_logs_enabled){
			Debug.Log (message);
		}
	}
}
