/*
 * Runs the main menu scene and its cat picker. Awake sets up a banner and preloads two
 * interstitials while the ad-removal key reads 0. Start shows the Canvas children, starts two
 * delayed animations and subscribes a handler to each button's DialogButton touch event. Update
 * watches the Android back key to open the exit dialog, whose Yes and No handlers undo what it
 * disabled. Play swaps the menu for the cat panel, Next cycles the six cat objects, and the cat
 * Play button stores the visible one under "Cat" before loading "Mode Selection".
 */
using UnityEngine;
using System.Collections;

public class MainMenuScript : MonoBehaviour {
	public Camera HudCamera;
	public AudioClip clickSound;
	public GameObject playButton;
	public GameObject moreappsButton;
	public GameObject feedbackButton;
	public GameObject backbutton;
	public GameObject removeAds;
	public GameObject restore;
	public GameObject exitDialog;
	public GameObject exitDialogYesButton;
	public GameObject exitDialogNoButton;
	public GameObject newremo;
	private RaycastHit hit;
	private Ray myRay;
	public Camera mainCam;
	public GameObject Cat_Selection;
	public GameObject MainMEnuObjects;
	public GameObject Cat_Selection_NextButon;
	public GameObject Cat_Selection_PlayButon;
	public GameObject cat_Select_first;
	public GameObject cat_Select_black;
	public GameObject cat_Select_offwhite;
	public GameObject cat_Select_yelowish;
	public GameObject cat_Select_white;
	public GameObject cat_Select_grey;
	public GameObject cat_move;
	public GameObject cat_two;

	void OnApplicationQuit (){
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
		
	}
	void Awake(){

		// GetInt returns 0 for a missing key, so a fresh install gets the banner and both
		// interstitials loaded here, before Start or Update can show them.
		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0){
			MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.BOTTOM_CENTER);
			MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
			MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
		}
	}//Awake
	
	/// <summary>
	/// Started from Start; WaitForSeconds counts scaled game time, so mainCam's default clip plays
	/// about 3 seconds after the scene begins.
	/// </summary>
	public IEnumerator startCamAnimation(){
		yield return new WaitForSeconds(3f);
		mainCam.animation.Play();
	}
	
	/// <summary>
	/// Also started from Start, so the punch clip on cat_two plays once, about 10 seconds into the
	/// scene.
	/// </summary>
	public IEnumerator startCatAnimation(){
		yield return new WaitForSeconds(10f);
		cat_two.animation.Play("A_punch_M");
	}
	

	// Use this for initialization
	void Start () {
		// Child 0 is shown only while ads are on, and child 1 always;
		// Exit_NoButton_OnClickListener restores this same pair after the back key hides them.
		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0){
			GameObject.Find("Canvas").transform.GetChild(0).gameObject.SetActive(true);
		}
		GameObject.Find("Canvas").transform.GetChild(1).gameObject.SetActive(true);
		StartCoroutine(startCamAnimation());
		StartCoroutine(startCatAnimation());
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1){
		}
        // Start runs once per scene load, and backbutton reloads the scene, so each handler is
        // added once per load rather than piling up.
        playButton.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(PlayButton_OnClickListener);
		feedbackButton.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(FeedbackButton_OnClickListener);
		moreappsButton.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(MoreButton_OnClickListener);
		exitDialogYesButton.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(Exit_YesButton_OnClickListener);
		exitDialogNoButton.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(Exit_NoButton_OnClickListener);
		removeAds.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(removeAds_OnClickListener);
		restore.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(restore_OnClickListener);
		Cat_Selection_NextButon.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(NextButton_CatSelection_OnClickListener);
		Cat_Selection_PlayButon.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(PlayButton_CatSelection_OnClickListener);
		backbutton.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(backbutton_OnClickListener);

		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 1){
		}
		restore.SetActive(false);
	}//Start
	
	void Update() {

		// Checked every frame, so newremo hides in the first frame after this key becomes 1,
		// wherever it was set.
		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 1 && newremo.activeSelf){
			newremo.SetActive(false);
		}
		
		cat_move.animation.Play();

		// On Android the back key reports as Escape, and GetKeyUp is true only in the release
		// frame, so the branch runs once per press.
		if ((Application.platform == RuntimePlatform.Android) && Input.GetKeyUp(KeyCode.Escape)) {
			// These three DialogButton components are switched back on by both the Yes and the No
			// handler.
			playButton.GetComponent<DialogButton>().enabled = false;
			feedbackButton.GetComponent<DialogButton>().enabled = false;
			moreappsButton.GetComponent<DialogButton>().enabled=false;
			GameObject.Find("Canvas").transform.GetChild(0).gameObject.SetActive(false);
			GameObject.Find("Canvas").transform.GetChild(1).gameObject.SetActive(false);
			if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0){
				MoPubAds.showAd(MoPubAds._interstitialOnStartId);
			}
			exitDialog.SetActive(true);
			Debug.Log("Exittttttttttttttttttttttttttt");
		}
        
    }//Update

	/// <summary>
	/// Leaves the menu by hiding MainMEnuObjects and both Canvas children and turning off mainCam;
	/// nothing here reverses this, and the back button instead reloads the whole scene.
	/// </summary>
	public void PlayButton_OnClickListener(GameObject sender)
	{
        Camera.main.audio.PlayOneShot(clickSound);
		MainMEnuObjects.SetActive(false);
		mainCam.enabled = false;
		Cat_Selection.SetActive(true);
		GameObject.Find("Canvas").transform.GetChild(0).gameObject.SetActive(false);
		GameObject.Find("Canvas").transform.GetChild(1).gameObject.SetActive(false);
	  
	}

	public void MoreButton_OnClickListener(GameObject sender)
	{
        Camera.main.audio.PlayOneShot(clickSound);
		AGameUtils.moreAppsLink();
	}

	/// <summary>
	/// Reloading re-runs Awake and Start, which is how the menu, the Canvas children and the button
	/// handlers come back.
	/// </summary>
	public void backbutton_OnClickListener(GameObject sender){
		Application.LoadLevel ("MainMenu");
	}

	public void FeedbackButton_OnClickListener(GameObject sender)
	{
        Camera.main.audio.PlayOneShot(clickSound);
        SendFeedbackMail();

	}
	public void Exit_YesButton_OnClickListener(GameObject sender){
		Camera.main.audio.PlayOneShot(clickSound);
		feedbackButton.GetComponent<DialogButton>().enabled = true;
		moreappsButton.GetComponent<DialogButton>().enabled = true;
		playButton.GetComponent<DialogButton>().enabled = true;
   		Application.Quit();
	}
	
	/// <summary>
	/// Reverses the back-key branch of Update, using the same ad check as Start for Canvas child 0.
	/// </summary>
	public void Exit_NoButton_OnClickListener(GameObject sender){
		Camera.main.audio.PlayOneShot(clickSound);
		feedbackButton.GetComponent<DialogButton>().enabled = true;
		moreappsButton.GetComponent<DialogButton>().enabled = true;
		playButton.GetComponent<DialogButton>().enabled = true;
		exitDialog.SetActive(false);
		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0){
			GameObject.Find("Canvas").transform.GetChild(0).gameObject.SetActive(true);
		}
		GameObject.Find("Canvas").transform.GetChild(1).gameObject.SetActive(true);
	}

	/// <summary>
	/// Reads GameConstants.remove_Ads_Preference_Tag, a different key from the
	/// MoPubAds._RemoveAdPrefs key that Awake, Start and Update check.
	/// </summary>
	public void removeAds_OnClickListener(GameObject sender){
		Camera.main.audio.PlayOneShot(clickSound);
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 0)
		{
			Debug.Log ("Remove Ads called");
		}
	}

	public void restore_OnClickListener(GameObject sender){
		Camera.main.audio.PlayOneShot(clickSound);
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 0)
		{
			Debug.Log ("restore called");
		}
	}

	/// <summary>
	/// Logs the old value, then stores 1 under GameConstants.remove_Ads_Preference_Tag and saves it
	/// at once before hiding the removeAds button; the MoPubAds._RemoveAdPrefs key is left
	/// unchanged.
	/// </summary>
	public void StoreSuccessfullEventListener(string sku_Id)
	{
		Debug.Log("StoreSuccessfullEventListener" + PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag));
		PlayerPrefs.SetInt(GameConstants.remove_Ads_Preference_Tag, 1);
		PlayerPrefs.Save();		
		removeAds.SetActive(false);
	}
	public void SendFeedbackMail()
	{
		AGameUtils.SendFeedbackMail();
	}

	/// <summary>
	/// Tests the cats in a fixed order and stores the first active one, so if none is active "Cat"
	/// keeps whatever value it had before. Each branch saves before the level loads.
	/// </summary>
	public void PlayButton_CatSelection_OnClickListener(GameObject sender){

		if (cat_Select_first.activeInHierarchy) {
			PlayerPrefs.SetString ("Cat", "first");
			PlayerPrefs.Save();
		} else if (cat_Select_black.activeInHierarchy) {
			PlayerPrefs.SetString ("Cat", "black");
			PlayerPrefs.Save();
		} else if (cat_Select_offwhite.activeInHierarchy) {
			PlayerPrefs.SetString ("Cat", "offwhite");
			PlayerPrefs.Save();
		} else if (cat_Select_yelowish.activeInHierarchy) {
			PlayerPrefs.SetString ("Cat", "yelowish");
			PlayerPrefs.Save();
		} else if (cat_Select_white.activeInHierarchy) {
			PlayerPrefs.SetString ("Cat", "white");
			PlayerPrefs.Save();
		} else if (cat_Select_grey.activeInHierarchy) {
			PlayerPrefs.SetString ("Cat", "grey");
			PlayerPrefs.Save();
		}
		 
		Application.LoadLevel ("Mode Selection");
		Debug.Log ("PreF" + PlayerPrefs.GetString ("Cat"));
	}


	/// <summary>
	/// Cycles first → black → offwhite → yelowish → white → grey → first. Each branch sets all six
	/// objects, turning the next one on and the rest off, so afterwards exactly one is set active.
	/// If none is active, nothing changes.
	/// </summary>
	public void NextButton_CatSelection_OnClickListener(GameObject sender){

		if (cat_Select_first.activeInHierarchy) {
			cat_Select_first.SetActive (false);
			cat_Select_black.SetActive (true);
			cat_Select_offwhite.SetActive (false);
			cat_Select_yelowish.SetActive (false);
			cat_Select_white.SetActive (false);
			cat_Select_grey.SetActive (false);
		} else if (cat_Select_black.activeInHierarchy) {
			cat_Select_black.SetActive (false);
			cat_Select_offwhite.SetActive (true);
			cat_Select_yelowish.SetActive (false);
			cat_Select_white.SetActive (false);
			cat_Select_grey.SetActive (false);
			cat_Select_first.SetActive (false);
		}  else if (cat_Select_offwhite.activeInHierarchy) {
			cat_Select_offwhite.SetActive (false);
			cat_Select_yelowish.SetActive (true);
			cat_Select_white.SetActive (false);
			cat_Select_grey.SetActive (false);
			cat_Select_first.SetActive (false);
			cat_Select_black.SetActive (false);
		}  else if (cat_Select_yelowish.activeInHierarchy) {
			cat_Select_yelowish.SetActive (false);
			cat_Select_white.SetActive (true);
			cat_Select_grey.SetActive (false);
			
			cat_Select_first.SetActive (false);
			cat_Select_black.SetActive (false);
			cat_Select_offwhite.SetActive (false);
		}  else if (cat_Select_white.activeInHierarchy) {
			cat_Select_white.SetActive (false);
			cat_Select_grey.SetActive (true);
			cat_Select_yelowish.SetActive (false);
			
			cat_Select_first.SetActive (false);
			cat_Select_black.SetActive (false);
			cat_Select_offwhite.SetActive (false);
		}  else if (cat_Select_grey.activeInHierarchy) {
			cat_Select_grey.SetActive(false);
			cat_Select_first.SetActive (true);
			cat_Select_yelowish.SetActive (false);
			cat_Select_white.SetActive (false);
			
			cat_Select_black.SetActive (false);
			cat_Select_offwhite.SetActive (false);
		}

	}

	
}//class
