/*
 * Builds the end-of-round screen from values that gameplay left in PlayerPrefs. Start reads the
 * "GameOver" string to pick the crash, time-up or level-complete panel and its sound, moves the
 * restart button into a free slot, adds this round's earnings to the stored total, fills the text
 * meshes and saves. On a first visit it also slides in a rate-us dialog and disables BtnScript on
 * the three navigation buttons until Yes or No is picked. Update raycasts from the main camera
 * and, on mouse release, passes the hit to buttonFunctions, which matches the collider against
 * each button object.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour {
	
	public GameObject crash;
	public GameObject timeUp;
	public GameObject levelComplete;
	public GameObject buttons;
	public GameObject restartButton;
	public GameObject mainMenuButton;
	public GameObject nextButton;
	public GameObject loading;
	public GameObject earningTxt;
	public GameObject totalEarningTxt;
	public GameObject timeTxt;
	public GameObject levelTxt;
	public GameObject dialog;
	public GameObject dialogYesButton;
	public GameObject dialogNoButton;
	public GameObject newremo;

	public GameObject camera;

	public AudioClip levelCompleteClip;
	public AudioClip gameOverClip;
	AudioSource mAudioSource1;
	AudioSource mAudioSource2;
	public int totalEarning;
	RaycastHit hit;
	Ray myRay; 

	public GameObject LevelCompleteObject;

	public TextMesh scoreFinal, scoreFinal_total;

	public AudioClip clickSound;

	public GameObject center_button_place;
	
	void Start () {
		
		// Ads and the newremo object appear only while the remove-ads pref reads 0; Update hides
		// newremo once it reads 1.
		if(PlayerPrefs.GetInt (MoPubAds._RemoveAdPrefs) == 0)
		{
				MoPubAds.showBanner();
				MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
				newremo.SetActive (true);
		}

		// GetInt returns 0 when the key is absent, so the dialog shows until Yes stores RateUs =
		// 1; No stores nothing, so the dialog returns on the next visit.
		if(PlayerPrefs.GetInt("RateUs")==0)
		{
			dialog.SetActive(true);
			iTween.MoveTo(dialog,iTween.Hash("y", 0f,"easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none,"time",1f));
			nextButton.GetComponent<BtnScript>().enabled=false;
			mainMenuButton.GetComponent<BtnScript>().enabled=false;
			restartButton.GetComponent<BtnScript>().enabled=false;
		}
		else{
			mainMenuButton.GetComponent<BtnScript>().enabled=true;
			restartButton.GetComponent<BtnScript>().enabled=true;
			nextButton.GetComponent<BtnScript>().enabled=true;

		}

		// GameObject.Find only finds active objects, so LevelComplete must be active when the
		// scene starts; otherwise this is null and the SetActive calls below throw.
		LevelCompleteObject = GameObject.Find("LevelComplete");
	
		// If "GameOver" matches none of the strings tested here, no panel or sound is set, but the
		// earnings and texts below are still updated.
		if(PlayerPrefs.GetString("GameOver")=="TimeUp"){
			mAudioSource1 = gameObject.AddComponent<AudioSource>();
			mAudioSource1.clip=gameOverClip;
			mAudioSource1.Play ();
			timeUp.SetActive(true);
			nextButton.SetActive(false);
			// Next is hidden, so restart takes its place on screen.
			restartButton.transform.position=nextButton.transform.position;
			LevelCompleteObject.SetActive (false);
		}
		if(PlayerPrefs.GetString("GameOver")=="Crash" || PlayerPrefs.GetString("GameOver")=="over"){
			mAudioSource1 = gameObject.AddComponent<AudioSource>();
			mAudioSource1.clip=gameOverClip;
			mAudioSource1.Play ();
			nextButton.SetActive(false);
			restartButton.transform.position=nextButton.transform.position;
			LevelCompleteObject.SetActive (false);
			crash.SetActive(true);
			timeUp.SetActive(false);
		}
		if(PlayerPrefs.GetString("GameOver")=="LevelComplete"){
			// Unlocks only when the level just played is the highest unlocked one: UnlockedLevel 4
			// with Level 4 becomes 5, but replaying Level 2 leaves it at 4.
			if(PlayerPrefs.GetInt ("UnlockedLevel")==PlayerPrefs.GetInt ("Level")){
				PlayerPrefs.SetInt ("UnlockedLevel" , (PlayerPrefs.GetInt ("UnlockedLevel")+1));
			}
			mAudioSource2 = gameObject.AddComponent<AudioSource>();
			mAudioSource2.clip=levelCompleteClip;
			mAudioSource2.Play ();
			if(PlayerPrefs.GetInt("Level") < 15) {
				levelComplete.SetActive(true);
			}
			// At level 10, Next is hidden and restart moves into its slot; at every other level,
			// restart moves to center_button_place.
			if(PlayerPrefs.GetInt("Level") == 10) {
				levelComplete.SetActive(true);

				nextButton.SetActive(false);
				restartButton.transform.position=nextButton.transform.position;
			}
			else if(PlayerPrefs.GetInt("Level") != 10){
				restartButton.transform.position=center_button_place.transform.position;
			}
			LevelCompleteObject.SetActive (true);
		}


		// Example: stored total 120 plus Earning 30 gives 150, which is written back. This runs
		// once for each Start.
		totalEarning=PlayerPrefs.GetInt("TotalEarning")+PlayerPrefs.GetInt("Earning");
		PlayerPrefs.SetInt("TotalEarning",totalEarning);
		levelTxt.transform.GetComponent<TextMesh>().text=" "+PlayerPrefs.GetInt("Level");
		timeTxt.transform.GetComponent<TextMesh>().text=" "+PlayerPrefs.GetInt("Time")+" Sec";
		earningTxt.transform.GetComponent<TextMesh>().text=" "+PlayerPrefs.GetInt("Earning")+" ";
		totalEarningTxt.transform.GetComponent<TextMesh>().text=" "+PlayerPrefs.GetInt("TotalEarning");

		scoreFinal.text = PlayerPrefs.GetInt("scoreValue").ToString();
		scoreFinal_total.text = PlayerPrefs.GetInt("scoreValue").ToString();
		
		// Flushes the UnlockedLevel and TotalEarning writes to disk.
		PlayerPrefs.Save();
	}
	
	
	void Update () {


		if (PlayerPrefs.GetInt (MoPubAds._RemoveAdPrefs) == 1) 
		{
			if(newremo.activeSelf){
				newremo.SetActive (false);
			}
		}

		Debug.Log ("scoresssss" + PlayerPrefs.GetInt ("scoreValue"));

		myRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		// The raycast result from this frame is used only on the frame the left button is
		// released, so a press alone does nothing.
		if (Physics.Raycast(myRay, out hit) && Input.GetMouseButtonUp(0)) {
			
			buttonFunctions(hit);
		}
	}
	
	void buttonFunctions (RaycastHit mhit) {

		// Restart and main menu are ignored while the rate-us dialog is up.
		if(mhit.collider.gameObject == restartButton.gameObject  && dialog.activeInHierarchy==false) {

			Camera.main.audio.PlayOneShot(clickSound);

			crash.SetActive(false);
			loading.SetActive(true);
			Application.LoadLevel("GamePlay");
		}

		if(mhit.collider.gameObject == mainMenuButton.gameObject  && dialog.activeInHierarchy==false) {

			Camera.main.audio.PlayOneShot(clickSound);

			Application.LoadLevel("Level Selection");
		}
		
		// newremo is hidden on any hit on Next, even while the dialog blocks the rest of the
		// action.
		if(mhit.collider.gameObject == nextButton.gameObject) {
			
			newremo.SetActive (false);
			if(dialog.activeInHierarchy==false) {

				Camera.main.audio.PlayOneShot(clickSound);
			
			// At level 15 or above, nothing loads, so Next has no further effect there.
			if(PlayerPrefs.GetInt("Level") < 15)
				{
					crash.SetActive(false);
					
					loading.SetActive(true);
					
					PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level")+1);
					Application.LoadLevel("GamePlay");
				}
			}
		}
		
		//rateUs dialogbox buttons
		
		if(mhit.collider.gameObject == dialogYesButton.gameObject ) {

			Camera.main.audio.PlayOneShot(clickSound);

			nextButton.GetComponent<BtnScript>().enabled=true;
			mainMenuButton.GetComponent<BtnScript>().enabled=true;
			restartButton.GetComponent<BtnScript>().enabled=true;
			dialog.SetActive(false);
			AGameUtils.rateUsLink ();
			// Setting RateUs to 1 keeps Start from showing the dialog again.
			PlayerPrefs.SetInt("RateUs",1);
			PlayerPrefs.Save();
		}
		
		if(mhit.collider.gameObject == dialogNoButton.gameObject ) {

			Camera.main.audio.PlayOneShot(clickSound);

			nextButton.GetComponent<BtnScript>().enabled=true;
			mainMenuButton.GetComponent<BtnScript>().enabled=true;
			restartButton.GetComponent<BtnScript>().enabled=true;
			// The slide-out tween starts, but the dialog is deactivated on the same call.
			iTween.MoveTo(dialog,iTween.Hash("y", -5f,"easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none,"time",1f));
			dialog.SetActive(false);
		}	
	}
	
	
}
