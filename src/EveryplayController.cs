using UnityEngine;
using System.Collections;

/// <summary>
/// Singleton that drives Everyplay recording, random thumbnails and replay; its state flags are set
/// by Everyplay events, not by the calls that request them.
/// </summary>
public class EveryplayController : MonoBehaviour {
		//variables for the start method
		public bool listenersAdded;
		public bool recordingEnabledByDevice;
		public bool recordingEnabledEventReceived;
		public bool recordigEnabledByUser;
		//variables for the events
		private bool isRecording;
		private bool isPaused;
		private bool isRecordingFinished;
		private Texture2D previousThumbnail;
		//thumbnail variables
		private bool isThumbnailEnabled;
		private bool shouldPlayAfterStop;
		private string thumbnailPath;
		private float lastThumbnailTime;
		private float maxThumbnailTime; //time after which no more thumbnails are taken
		private float thumbnailMin;
		private float thumbnailMax;//this will be used in the coroutine before taking the next thumbnail
		private bool isThumbnailCoroutineActive;
		private bool shouldTakeThumbnais;
		//variables used for testing
		public static bool isTestMode;
		public static bool shouldDisplayState;
		private bool restartRecordingAfterStop;
		private bool isRecordingRemoved;
		public bool showThumbnailInstantlyAfterLoad = true;
		public bool thumbnailReady;
		//variables for displaying the everyplay UI in game
		public EveryplayReplayer replayer;
	

		private static EveryplayController instance = null;
		/// <summary>
		/// Created lazily on first access and kept across scene loads, so every scene shares one
		/// recording state.
		/// </summary>
		public static EveryplayController Instance
		{
			  get{
					if(instance == null){
						GameObject container = new GameObject("EveryplayController");
						
						instance = container.AddComponent<EveryplayController>();
						
						DontDestroyOnLoad(container);
						
						instance.listenersAdded = false;
					}
					
					
					return instance;
			}
						
		}
	
		public void StartState(){
			// Guards against subscribing the Everyplay events twice when StartState is called from
			// several scenes.
			if(!listenersAdded){
				//init listeners
				recordingEnabledByDevice = false;
				recordigEnabledByUser = false;
				recordingEnabledEventReceived = false;
				
				thumbnailMin = 15;
				thumbnailMax = 60;
				maxThumbnailTime = 120;
				
				//events for recording
				Everyplay.ReadyForRecording += OnReadyForRecording;
				Everyplay.RecordingStarted += RecordingStarted;
				Everyplay.RecordingStopped += RecordingStopped;
				Everyplay.ThumbnailReadyAtFilePath += ThumbnailReadyAtFilePath;
				
				
				checkUserEnabled();
				
				listenersAdded = true;
			}
			
			if(shouldDisplayState){
				// Only runs when shouldDisplayState was set before StartState.
				InvokeRepeating("displayCurrentState", 1, 1.5f);
			}
		}
	
		public void setReplayer(EveryplayReplayer newReplayer){
			replayer = newReplayer;
		}
		
		#region CheckingTheReplayEnabled
		/// <summary>
		/// Re-reads the stored replay setting; turning it off also drops any cached thumbnail so a
		/// stale one is never shown.
		/// </summary>
		public void checkUserEnabled(){
			if(PrefsKeysMain.getReplaysOn()){
				recordigEnabledByUser = true;
			}else{ 
				//throw away thumbnail if setting is off
				previousThumbnail = null;
				thumbnailReady = false;
				
				recordigEnabledByUser = false;
			}
			
		}
	
		/// <summary>
		/// False until the ReadyForRecording event has arrived, and false when it arrived with its
		/// prerequisites not met.
		/// </summary>
		public bool checkDeviceEnabled(){
			if(recordingEnabledEventReceived){
				if(recordingEnabledByDevice){
					return true;
				}else{
					return false;	
				}
			}else{
				return false;
			}
		}
	
		public void setUserEnabled(bool enabled){
			recordigEnabledByUser = enabled;
			if(enabled){
				PrefsKeysMain.setReplaysOn(true);
			}else{
				PrefsKeysMain.setReplaysOn(false);
			}
		}
	
		public void OnReadyForRecording(bool enabled){
			recordingEnabledEventReceived = true;
			if(enabled){
				//(permissions acquired and other pre-requisites are OK)
				if(Everyplay.IsRecordingSupported()){
					recordingEnabledByDevice = true;
				}
			}
		}
		#endregion
		
		/// <summary>
		/// Refreshes the user setting first so a change made in settings takes effect on the next
		/// recording.
		/// </summary>
		private bool checkEnabled(){
			checkUserEnabled();
			if(recordigEnabledByUser && checkDeviceEnabled()){
				return true;
			}else{
				return false;
			}
		}
		
		#region RecordingReplays
		/// <summary>
		/// Returns true when recording is allowed even if a recording is already running; in that
		/// case nothing is restarted.
		/// </summary>
		public bool tryToStartRecording(){
			if(checkEnabled()){
				if(!isRecording){
					// Cleared here and set again by the random-thumbnail variant after the
					// coroutine starts.
					shouldTakeThumbnais = false;
					Everyplay.StartRecording();
					previousThumbnail = null;
					thumbnailReady = false;
					showThumbnailInstantlyAfterLoad = false;
				}
				
				return true;
			}else{
				return false;
			}
		}
	
		public bool tryToStartRecordingWithRandomThumbnail(){
			return tryToStartRecordingWithRandomThumbnail(thumbnailMin, thumbnailMax, 300);
		}
	
		/// <summary>
		/// maxLength is relative: with Time.time 10 and maxLength 300, thumbnails stop being
		/// scheduled after time 310.
		/// </summary>
		public bool tryToStartRecordingWithRandomThumbnail(float min, float max, float maxLength){
			maxThumbnailTime = Time.time + maxLength;
			thumbnailMin = min;
			thumbnailMax = max;
			
			if(tryToStartRecording()){
				isThumbnailCoroutineActive = true;
				StartCoroutine("takeThumbnailRandom");
				
				shouldTakeThumbnais = true;
				
				return true;
			}else{
				return false;
			}
		}
	
		public IEnumerator takeThumbnailRandom(){
			while(Time.time < maxThumbnailTime){
				// Each wait is uniform between min and max; with 15 and 60 a thumbnail is taken
				// every 15 to 60 seconds.
				yield return new WaitForSeconds(thumbnailMin + Random.value * (thumbnailMax - thumbnailMin));
				takeThumbnail();
				yield return null;
			}
			
			yield break;
		}
	
		public void stopRecording(){
			if(isRecording){
				if(isThumbnailCoroutineActive){
					StopCoroutine("takeThumbnailRandom");
				}
				isThumbnailCoroutineActive = false;
				
				Everyplay.StopRecording();
			}
		}
	
		/// <summary>
		/// When recording, the new recording is started from RecordingStopped once Everyplay
		/// confirms the stop.
		/// </summary>
		public void restartRecording(){
			if(isRecording){
				restartRecordingAfterStop = true;
				stopRecording();
			}else{
				tryToStartRecordingWithRandomThumbnail();
			}
		}
	
		/// <summary>
		/// The thumbnail coroutine is stopped so no thumbnail is taken from a paused recording;
		/// resumeRecording restarts it.
		/// </summary>
		public void pauseRecording(){
			if(isRecording){
				if(isThumbnailCoroutineActive){
					StopCoroutine("takeThumbnailRandom");
				}
				isThumbnailCoroutineActive = false;
				
				Everyplay.PauseRecording();
			}
		}
	
		public void resumeRecording(){
			if(isRecording){
				if(shouldTakeThumbnais){
					isThumbnailCoroutineActive = true;
					StartCoroutine("takeThumbnailRandom");
				}
				
				Everyplay.ResumeRecording();
			}else{
				// Not recording, so resume starts a fresh recording in the same thumbnail mode as
				// before.
				if(shouldTakeThumbnais){
					tryToStartRecordingWithRandomThumbnail();
				}else{
					tryToStartRecording();
				}
			}
		}
		#endregion
		
		private void RecordingStarted(){
			isRecording = true;
			isPaused = false;
			
			isRecordingFinished = false;
			shouldPlayAfterStop = false;
		}
	
		private void RecordingStopped(){
			isRecording = false;
			
			// A recording removed while it ran is not reported finished when its stop arrives.
			isRecordingFinished = !isRecordingRemoved;
			isRecordingRemoved = false;
			// Playing the last recording takes priority over a pending restart; the restart flag
			// stays set in that case.
			if(shouldPlayAfterStop){
				Everyplay.PlayLastRecording();
			}else if(restartRecordingAfterStop) {
				restartRecordingAfterStop = false;
				if(shouldTakeThumbnais){
					tryToStartRecordingWithRandomThumbnail();
				}else{
					tryToStartRecording();
				}
			}
		}
	
		/// <summary>
		/// Returns true when a thumbnail is shown or on its way; false only when there is neither a
		/// thumbnail nor any recording.
		/// </summary>
		public bool isRecordingAndReturnThumbnail(){
			
			if(isTestMode){
				return true;
			}
			
			if(previousThumbnail != null){
				replayer.frame.setFrameTexture(previousThumbnail);
				
				return true;
			}else {	
				
				if(thumbnailReady){
					showThumbnailInstantlyAfterLoad = true;
					// Loading is async; ThumbnailSuccess puts the texture on the frame when it
					// arrives.
					Everyplay.LoadThumbnailFromFilePath(thumbnailPath, ThumbnailSuccess, ThumbnailError);
					return true;
				}else{
					
					if(isRecording || isRecordingFinished){
						showThumbnailInstantlyAfterLoad = true;
						takeThumbnail();
				
						return true;
					}else{
						return false;
					}
				}
			}
		}
	
		private void ThumbnailReadyAtFilePath(string path){
		
			thumbnailPath = path;
			thumbnailReady = true;
			if(showThumbnailInstantlyAfterLoad){
				Everyplay.LoadThumbnailFromFilePath(thumbnailPath, ThumbnailSuccess, ThumbnailError);
			}
		}
	    
		private void ThumbnailSuccess(Texture2D texture){
			if(texture != null){
				previousThumbnail = texture;
				if(showThumbnailInstantlyAfterLoad){
					replayer.frame.setFrameTexture(previousThumbnail);
				}
				
				// Later thumbnails are shown as soon as they load until the next recording starts.
				showThumbnailInstantlyAfterLoad = true;
			}
		}
	
		private void ThumbnailError(string error){
		}
	
		public void tryToPlayLastRecording(){
			// A running recording is stopped first; RecordingStopped then starts playback.
			if(isRecordingFinished){
				Everyplay.PlayLastRecording();
			}else if(isRecording){
				shouldPlayAfterStop = true;
				Everyplay.StopRecording();
			}
		}
	
		public bool getRecordingFinished(){
			return isRecordingFinished;
		}
	
		public bool getRecording(){
			return isRecording;
		}
	
	
		public bool getRecordingWithThumbnail(){
			if(isTestMode){
				return true;
			}else{
			
			//returns if the recording is actually taking place or if it has finished recording, and there is a thumbnail
				if(previousThumbnail == null){ 
					return false;
				}
			
				if(isRecording || isRecordingFinished){
					return true;
				}else{
					return false;
				}
			}
		}
	
		public Texture2D getThumbnail(){
			return previousThumbnail;
		}
		public void takeThumbnail(){
			if(!Everyplay.IsPaused()){	
				Everyplay.TakeThumbnail();
			}
		}
	
		public void reloadThumbnail(){
			Everyplay.LoadThumbnailFromFilePath(thumbnailPath, ThumbnailSuccess, ThumbnailError);
		}
				
		public void displayCurrentState(){
		}

		/// <summary>
		/// Cancels all Invoke calls on this component, including the state display.
		/// </summary>
		public void removeRecording(){
			shouldPlayAfterStop = false;
			shouldTakeThumbnais = false;
			CancelInvoke();
			if(isRecording){
				isRecordingRemoved = true;
				stopRecording();
			}
			isRecordingFinished = false;
		}
	
}
