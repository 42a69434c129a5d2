using UnityEngine;

public class ShowPopupOnCollision : MonoBehaviour {

    /// <summary>
    /// At most one popup every COOLDOWN_TIME seconds, regardless of how many collisions happen.
    /// </summary>
    private const float COOLDOWN_TIME = 3f;
	
	private GameflowController GF;
	public PopupInfo.infoPopupPictureType pictureType = PopupInfo.infoPopupPictureType.BuyFullVersionType1;
	private float lastTimePopupShown = 0;
	// Use this for initialization
	void Start () {
	    // Requires a LiteVersionController on the parent.
	    GF = transform.parent.GetComponent<LiteVersionController>().GF;
	}
	
	void OnCollisionEnter(Collision col){
        if (Time.time - lastTimePopupShown >= COOLDOWN_TIME) {
            int layer = col.gameObject.layer;
            if ((1 << layer & GameplayResources.Instance.playerLayer.value) != 0) {
                showPopup();
            }
        }
	}
	
	private void showPopup(){
        GF.showInfoPopup(PopupInfo.infoPopupCloseType.YesNo, "", pictureType, 50, false, PopupCallbackManager.openFullVersionURL);
        lastTimePopupShown = Time.time;
	}
}
