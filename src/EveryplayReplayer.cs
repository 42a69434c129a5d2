using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Places the replay frame over one of several UI anchors and shows the current thumbnail or a
/// default texture.
/// </summary>
public class EveryplayReplayer : MonoBehaviour {
	
	public bool isWillingToShowFrame; 
	public EPFrame frame;
	
	public bool isWaitingForStop = false;
	
	public List<UITexture> positioningTextures;
	private int defaultFrame = 0;
	public Texture2D defaultTexture;
	
	public bool animatePlayButton = true; 
	
	public float timeForStopRecordingCoroutine = 0.15f;
	public float timeForShowingFrameCoroutine = 0.30f;
	
	void Awake() {
		EveryplayController.Instance.checkUserEnabled();
		
		// Clears anchor textures and their parents so placeholders are hidden at runtime.
		if(positioningTextures != null){
			for(int i=0; i<positioningTextures.Count; i++){
				positioningTextures[i].mainTexture = null;
				
				GameObject anchorParent = positioningTextures[i].transform.parent.gameObject;
				if(anchorParent != null){
					UITexture t = anchorParent.GetComponent<UITexture>();
					if(t != null){
						t.mainTexture = null;
					}
				}
			}
		}
		
		if(frame != null){
			frame.hidePlayer(defaultTexture);
		}
	}
	
	//these functions both showFrame, and showReplayer
	#region ShowingReplayerFrame
	public bool showReplayerInPosition(int index, bool showWhenReady = true){
		// An out-of-range index keeps the frame at its previous position instead of failing.
		if(positioningTextures != null && positioningTextures.Count > 0 && index < positioningTextures.Count){
				frame.changePosition(positioningTextures[index]);
		}
			
		if(EveryplayController.Instance.isRecordingAndReturnThumbnail()){
			if(EveryplayController.Instance.getThumbnail() != null){
				frame.showPlayerWithTexture(EveryplayController.Instance.getThumbnail(), animatePlayButton);
			}else{
				frame.showPlayerWithTexture(defaultTexture, animatePlayButton);
			}
					
			return true;
		}else{
			// When no thumbnail exists yet, remembers the wish to show the frame; in test mode it
			// is shown at once, possibly with a null texture.
			if(showWhenReady){
				isWillingToShowFrame = true;
				if(EveryplayController.isTestMode){
					frame.showPlayerWithTexture(EveryplayController.Instance.getThumbnail(), animatePlayButton);
				}
			}
			return false;
		}
	}
	
	/// <summary>
	/// Uses real time, so the delay still runs when Time.timeScale is 0, as on a paused game
	/// screen.
	/// </summary>
	IEnumerator stopRecordingCoroutine(){
		
		float startTime = Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup < startTime + timeForStopRecordingCoroutine){
			yield return null;
		}
		
		EveryplayController.Instance.stopRecording();
		yield break;
		
		
	}
	
	
	
	public void setDefaultFrame(int index){
		defaultFrame = index;
	}

	/// <summary>
	/// Also real-time based; shows the frame at defaultFrame after the delay.
	/// </summary>
	IEnumerator showFrameCoroutine(){
		float startTime = Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup < startTime + timeForShowingFrameCoroutine){
			yield return null;
		}
		showReplayerInPosition(defaultFrame, true);
		
		yield break;
		
	}
	
	public void stopStopCoroutine(){
		StopCoroutine("stopRecordingCoroutine");
	}
	
	public void startStopCoroutine(){
		StartCoroutine("stopRecordingCoroutine");
	}
	
	public void stopShowFrameCoroutine(){
		StopCoroutine("showFrameCoroutine");
	}
	
	public void startShowFrameCoroutine(){
		StartCoroutine("showFrameCoroutine");
	}
	#endregion
	
	#region ReplayerFrameInput
	/// <summary>
	/// Cancels both pending delayed actions so a hidden frame is not shown again or recording
	/// stopped later.
	/// </summary>
	public void hideReplayer(){
		stopShowFrameCoroutine();
		stopStopCoroutine();
		isWillingToShowFrame = false;
		isWaitingForStop = false;
		
		frame.hidePlayer(defaultTexture);
	}
	
	public void replay(){
		EveryplayController.Instance.tryToPlayLastRecording();
	}
	
	public bool showMainReplayer(){
		return showReplayerInPosition(0, true);
	}
	#endregion
}
