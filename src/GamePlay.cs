/*
 * Runs one gameplay scene's event wiring. Start subscribes to CatCollisionScript's static
 * collision event and to the TouchDown_Click_Event of the pause, restart, resume and main menu
 * buttons, takes the camera's and the cat's AudioSources, and shows the tutorial once. On each
 * collision the camera source plays the hit sound, and the cat source plays a clip chosen by the
 * hit object's exact name. Pausing toggles through gamePaused, sets the static time_chek, disables
 * the joystick and shows the pause dialog, but it does not touch Time.timeScale. OnDisable removes
 * the collision handler so the static event stops referencing this instance.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour {
	
	/// <summary>
	/// getObjectType fills this from the tag of the hit object's parent.
	/// </summary>
	private enum CollisionObjectType
	{
		livingObjects=0,
		poles,
		fences,
		vehicals,
		animals,
	}
	
	public AudioClip clickSound;
	public GameObject cat,scoreObject,timeObject,joyStick,pauseButton,pauseDialouge,tutorialDialouge;
	public GameObject camera;
	
	public GameObject restartButton,resumeButton,mainMenuButton;
	public AudioClip wolfHitSound;
	
	public AudioClip BooksSound,CoinSound,Utensils1Sound,Utensils2Sound;
	
	private AudioSource mainAudioSource;
	private AudioSource secondaryAudioSource;
	
	
	private bool gamePaused;
	
	/// <summary>
	/// Static, so it outlives scene loads and is shared by all instances. It is 1 while paused and
	/// 0 otherwise, which is why Start sets it back to 0.
	/// </summary>
	public static int time_chek=0;
	
	void Start () {
		
		time_chek=0;

		// The banner is hidden during play only when ads have not been removed.
		if(PlayerPrefs.GetInt (MoPubAds._RemoveAdPrefs) == 0)
		{
			MoPubAds.hideBanner();
		}
		//Registering for collision events
		CatCollisionScript.GoatCollisionWithObjectType_+=goatCollidedWithObjectType;
		
		pauseButton.GetComponent<DialogButton> ().TouchDown_Click_Event += pauseButtonAction;
		
		// Both objects need an AudioSource; otherwise every PlayOneShot below throws.
		mainAudioSource = camera.GetComponent<AudioSource> ();
		secondaryAudioSource = cat.GetComponent<AudioSource> ();
		
		//Dialogue Button Buttons
		restartButton.GetComponent<DialogButton>().TouchDown_Click_Event+=restartButtonAction;
		resumeButton.GetComponent<DialogButton>().TouchDown_Click_Event+=resumeButtonAction;
		mainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event+=mainMenuButtonAction;
		
		//Show Tutorial where needed
		checkTutorialOnGamePlayStart();
	}
	
	void Update () {
		
	}
	
	public void goatCollidedWithObjectType(GameObject collisionObject)
	{
		// The collided object must have a parent transform; otherwise this line throws before any
		// sound plays.
		Debug.Log("Game Play Goat Collision with object :"+collisionObject.transform.parent.tag);
		
		
		//play sound
		mainAudioSource.clip=wolfHitSound;
		mainAudioSource.PlayOneShot(wolfHitSound);
		
		//Play the sound that belongs to the collided object
		AudioClip soundToBePlayed=returnClipForCollisionObject(collisionObject);
		// Objects whose names have no entry get null, so only the hit sound plays.
		if(soundToBePlayed!=null)
		{
			secondaryAudioSource.PlayOneShot(soundToBePlayed, 1.0f);
		}
	}
	
	


	void checkTutorialOnGamePlayStart()
	{
		// The flag is saved at once, so the tutorial never shows again, even if the player quits
		// within the 5 seconds before the dialog is destroyed.
		if(PlayerPrefs.GetInt("tutorial")!=1)
		{

			tutorialDialouge.SetActive(true);
			GameObject.Destroy(tutorialDialouge,5);
			PlayerPrefs.SetInt("tutorial",1);
			PlayerPrefs.Save();
		}
	}
	
	void pauseButtonAction(GameObject obj)
	{
		// The click sound plays either way. resumeButtonAction calls this with null, and because
		// gamePaused is true then, it resumes.
		if(gamePaused){
			mainAudioSource.PlayOneShot(clickSound);
			resumeGame();	
		}
		else{
			mainAudioSource.PlayOneShot(clickSound);
			pauseGame();
		}
		
	}
	void pauseGame()
	{
		// Pausing takes effect only while Objectives.objective_chek is 1; otherwise gamePaused
		// stays false and the click only plays a sound.
		if(Objectives.objective_chek==1)
		{
			time_chek=1;
			pauseButton.GetComponent<DialogButton>().enabled=false;
			JoyStick joyStickObj=joyStick.GetComponent<JoyStick> ();
			joyStickObj.joystickEnabled=false;
			pauseDialouge.SetActive(true);
			gamePaused=true;
		}
	}
	void resumeGame()
	{
		time_chek=0;
		pauseButton.GetComponent<DialogButton>().enabled=true;
		JoyStick joyStickObj=joyStick.GetComponent<JoyStick> ();
		joyStickObj.joystickEnabled=true;
		pauseDialouge.SetActive(false);
		gamePaused=false;
	}
	
	CollisionObjectType getObjectType(GameObject checkObject)
	{
		CollisionObjectType collidedObjectType=CollisionObjectType.poles;
		
		//To find out what's the type of game object we would just compare the tag of this object
		switch(checkObject.transform.parent.tag)
		{
		case "Poles":
			{
				collidedObjectType=CollisionObjectType.poles;
				break;
			}
		case "Fence":
			{
				collidedObjectType=CollisionObjectType.fences;
				break;
			}
		case "Living":
			{
				collidedObjectType=CollisionObjectType.livingObjects;
				break;
			}
			
		case "Vehicals":
		{
			collidedObjectType=CollisionObjectType.vehicals;
			break;
		}
			
		case "animal":
		{
			collidedObjectType=CollisionObjectType.animals;
			break;
		}
			
		case "horse":
		{
			collidedObjectType=CollisionObjectType.animals;
			break;
		}
			
		case "cow":
		{
			collidedObjectType=CollisionObjectType.animals;
			break;
		}
			
		case "elephant":
		{
			collidedObjectType=CollisionObjectType.animals;
			break;
		}
			
		case "lion":
		{
			collidedObjectType=CollisionObjectType.animals;
			break;
		}
			
		case "goat":
		{
			collidedObjectType=CollisionObjectType.animals;
			break;
		}
			
			
		case "container":
		{
			collidedObjectType=CollisionObjectType.animals;
			break;
		}
			
			
		case "deer":
		{
			collidedObjectType=CollisionObjectType.animals;
			break;
		}
			
			
		case "beer":
		{
			collidedObjectType=CollisionObjectType.animals;
			break;
		}
			
		case "hipo":
		{
			collidedObjectType=CollisionObjectType.animals;
			break;
		}
			
		case "wolf":
		{
			collidedObjectType=CollisionObjectType.animals;
			break;
		}
			
		}
		return collidedObjectType;
	}
	
	int getScore()
	{
		return scoreObject.GetComponent<ScoreScript>().score;
	}
	   
	AudioClip returnClipForCollisionObject(GameObject obj)
	{
		string objectName = obj.transform.name;

		
		AudioClip audioClip=null;
		
		// Matches the object's own name, not its parent's tag. Example: "Kitchen_Cup" gets
		// Utensils2Sound and "Coin" gets CoinSound. Instantiated copies named with a "(Clone)"
		// suffix match no case and get null.
		switch(objectName)
		{
		case "LivingRoom_Book_Green":
		{
			audioClip=BooksSound;
			break;
		}
			
		case "LivingRoom_Book_red":
		{
			audioClip=BooksSound;
			break;
		}
			
		case "LivingRoom_FlowerVase":
		{
			audioClip=BooksSound;
			break;
		}

		case "IndoorPlant_pot":
		{
			audioClip=BooksSound;
			break;
		}
			
		case "LivingRoom_SidetableLampBlue":
		{
			audioClip=BooksSound;
			break;
		}

		case "Room_SidetableLampBrown":
		{
			audioClip=BooksSound;
			break;
		}

		case "Kitchen_Dustbin":
		{
			audioClip=BooksSound;
			break;
		}

		case "LivingRoom_BigVase":
		{
			audioClip=BooksSound;
			break;
		}
			
		case "Kitchen_spatula_holder":
		{
			audioClip=BooksSound;
			break;
		}
			
		case "Kitchen_BlueTray":
		{
			audioClip=BooksSound;
			break;
		}
		
		case "Kitchen_FruitBasket":
		{
			audioClip=BooksSound;
			break;
		}
			
		
		case "Ovens":
		{
			audioClip=BooksSound;
			break;
		}
			
		case "Coin":
		{
			audioClip=CoinSound;
			break;
		}
		
		//Utensils 1 
			
		
		case "Kitchen_Cookie_Jar":
		{
			audioClip=Utensils1Sound;
			break;
		}
		
		case "Bottle":
		{
			audioClip=Utensils1Sound;
			break;
		}
			
		case "Kitchen_Juicer":
		{
			audioClip=Utensils1Sound;
			break;
		}
			
		case "Kitchen_Crockpot":
		{
			audioClip=Utensils1Sound;
			break;
		}
		
			
		case "Kitchen_Kettle":
		{
			audioClip=Utensils1Sound;
			break;
		}
		

		// utensils2
		
		
		case "Kitchen_spice_container":
		{
			audioClip=Utensils2Sound;
			break;
		}
		
			
		case "Kitchen_Pickle_container":
		{
			audioClip=Utensils2Sound;
			break;
		}
		
			
		case "Kitchen_Cup":
		{
			audioClip=Utensils2Sound;
			break;
		}
		
			
		case "Kitchen_HealthDrink":
		{
			audioClip=Utensils2Sound;
			break;
		}
			
		case "Kitchen_Salt_pepper_bottle":
		{
			audioClip=Utensils2Sound;
			break;
		}
			
		}
		return audioClip;
	}
	   
	
	void restartButtonAction(GameObject obj)
	{
		mainAudioSource.PlayOneShot(clickSound);
		if(PlayerPrefs.GetInt (MoPubAds._RemoveAdPrefs) == 0)
		{
			// The interstitial is requested before the reload whenever ads are still on.
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		}
		Application.LoadLevel("GamePlay");
	}
	
	void resumeButtonAction(GameObject obj)
	{
		pauseButtonAction(null);
	}
	void mainMenuButtonAction(GameObject obj)
	{
		if(PlayerPrefs.GetInt (MoPubAds._RemoveAdPrefs) == 0)
		{
			MoPubAds.showBanner();
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
			
		}
		mainAudioSource.PlayOneShot(clickSound);
		Application.LoadLevel("MainMenu");
	}
	
	void OnDisable () {
		// Without this, the static event would keep calling into a destroyed instance after a
		// scene change.
		CatCollisionScript.GoatCollisionWithObjectType_-= goatCollidedWithObjectType;
	}
	
}
