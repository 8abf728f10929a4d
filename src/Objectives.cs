/*
 * Tracks the collection goals for each level. Start reads the saved level, fills the counters,
 * places the objective icons, and subscribes to the collision event and the dialog buttons. Each
 * collision lowers the counter that matches the parent object's tag. Update checks every frame
 * whether all counters are at 0 or -1, and if so stores the score and loads the game-over scene.
 * Pressing play hides the dialog and starts a timed cinematic that Update runs until it hands
 * control to the gameplay camera and controls, while help reopens the dialog showing progress
 * instead of starting goals.
 */
using UnityEngine;

public class Objectives : MonoBehaviour {

	/// <summary>
	/// Remaining items per category: -1 marks a category the current level does not use and 0 a
	/// finished one, and only initilizeValuesPerLevel sets them above 0.
	/// </summary>
	private int booksCount = -1;
	private int dustbinCount = -1;
	private int coinCount = -1;
	private int lampsCount = -1;
	private int personCount = -1;
	private int ovenCount = -1;
	private int utensilsCount = -1;
	private int decorativeItemCount = -1;
	private int bottlesCount = -1;

	/// <summary>
	/// Starting goal per category, copied from the counters after the level switch so the dialog
	/// can show collected over total.
	/// </summary>
	private int totalbooksCount;
	private int totaldustbinCount;
	private int totalcoinCount;
	private int totallampsCount;
	private int totalpersonCount;
	private int totalovenCount;
	private int totalutensilsCount;
	private int totaldecorativeItemCount;
	private int totalbottlesCount;

	/// <summary>
	/// True until help is first pressed, and chooses between the "x5" goal text and the "3/5"
	/// progress text.
	/// </summary>
	private bool firstDisplay = true;

	public GameObject objectivesDialouge;
	public GameObject booksObjective;
	public GameObject dustbinObjective;
	public GameObject coinObjective;
	public GameObject lampsObjective;
	public GameObject personObjective;
	public GameObject ovenObjective;
	public GameObject utensilsObjective;
	public GameObject decorativeItemObjective;
	public GameObject bottlesObjective;

	public GameObject playButton;
	public GameObject helpButton;

	public GameObject gameTimer;

	GamePlay gamePlayScript;

	/// <summary>
	/// Icon slots on the dialog, which each level fills from place1 in order, so a level with more
	/// categories uses more slots.
	/// </summary>
	public GameObject place1;
	public GameObject place2;
	public GameObject place3;
	public GameObject place4;
	public GameObject place5;
	public GameObject place6;
	public GameObject place7;
	public GameObject place8;

	// Fact of Objective checking
	public static int objective_chek;

	public GameObject pause_Dialog;

	public GameObject camera;

	public AudioClip clickSound;

	public AudioClip cat_sound;


	private AudioSource mainAudioSource;

	//Cinematic Camera
	public Camera outerCam;
	
	//Cinematic Logic	
	public float second=0.0f;
	/// <summary>
	/// Seconds since the cinematic began; second holds this rounded to a whole number and stops
	/// updating once it reaches 14.
	/// </summary>
	public float clock_timer=0.0f;
	/// <summary>
	/// Stays 0 until play is first pressed, then 1, which lets Update run the cinematic and keeps
	/// it from being started again.
	/// </summary>
	private int came_chek;//Camera checking

	// joyStick checking  etc to enable items
	public GameObject Jump_button ;
	public GameObject joyStick_obj ;
	public Camera	GamePlay_Cam ;

	public static int joy_stick_enable_chek ;
	public GameObject joystick1 ;
	public GameObject joystick2 ;

	//Cat Movement
	public GameObject player_animal;
	public GameObject Way_Path_Cat;
	/// <summary>
	/// Guards the cat sound so it plays once, even though Update sees second equal to 5 on many
	/// frames.
	/// </summary>
	public int sound_chek;

	// Use this for initialization
	void Start ()
	{
		// Static fields keep their values across scene loads, so they are reset here along with
		// the instance flags.
		came_chek = 0;
		joy_stick_enable_chek = 0;
		objective_chek = 0;
		sound_chek = 0;
		if (PlayerPrefs.GetInt( MoPubAds._RemoveAdPrefs) == 0)
		{
			MoPubAds.hideBanner();
		}
		mainAudioSource = camera.GetComponent<AudioSource>();
		objective_chek = 0;

		// Steps a stored counter through 0, 1, 2 and back to 0 on each scene start unless the
		// remove-ads preference reads 1, and a value outside 0 to 2 is left as it is.
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
		{
			if(PlayerPrefs.GetInt("Fail_ads") == 0)
			{
				PlayerPrefs.SetInt("Fail_ads",1);
				PlayerPrefs.Save();
			}
			else if(PlayerPrefs.GetInt("Fail_ads") == 1)
			{
				PlayerPrefs.SetInt("Fail_ads",2);
				PlayerPrefs.Save();
			}
			else if(PlayerPrefs.GetInt("Fail_ads") == 2)
			{
				PlayerPrefs.SetInt("Fail_ads",0);
				PlayerPrefs.Save();
			}
		}

		// gamePlayScript and mainAudioSource must be set before the level-0 branch below, because
		// playGameButtonAction uses both.
		gamePlayScript = gameObject.GetComponent<GamePlay>();
		gamePlayScript.joyStick.GetComponent<JoyStick>().joystickEnabled  = false;
		// Subscribes to a static event, and OnDisable removes the handler so a disabled or
		// destroyed instance is no longer called.
		CatCollisionScript.GoatCollisionWithObjectType_ += goatCollidedWithObjectType;

		playButton.GetComponent<DialogButton>().TouchDown_Click_Event += playGameButtonAction;
		helpButton.GetComponent<DialogButton>().TouchDown_Click_Event += helpGameButtonAction;

		// A level above 0 shows the goals dialog and waits for play, while level 0 or an unset key
		// skips the dialog, starts at once and hides help.
		int level = PlayerPrefs.GetInt("Level");
		if (level > 0)
		{
			initilizeValuesPerLevel();
			setObjectiveIconsOnDialouge();
		}
		else
		{
			playGameButtonAction(null);
			helpButton.SetActive(false);
		}
	}

	void Update()
	{
		if (came_chek == 1)
		{
			//Cinematic
									
			clock_timer += Time.deltaTime;
			 
			// Events are keyed to the rounded time, so clock_timer 2.6 rounds to 3 and starts the
			// jump, and each check can fire on several frames in a row until second reaches 14.
			if(second < 14)
			{
				
				second = Mathf.RoundToInt(clock_timer);
				
				if(second == 1)
				{
					outerCam.animation.Play();
				}
				if(second == 3)
				{
					player_animal.animation.Play("A_jump_all");
				}
				if(second == 5)
				{
					if (sound_chek == 0)
					{
						mainAudioSource.PlayOneShot(cat_sound);
						sound_chek = 1;
					}
						
					player_animal.animation.Play("A_cry");
				}

				// At 8 seconds the cinematic camera hands over to the gameplay camera, and the
				// help button, jump button, joystick and cat path are switched on.
				if (second == 8)
				{
					outerCam.enabled = false;
					GamePlay_Cam.enabled = true;
					
					helpButton.renderer.enabled = true;
					helpButton.GetComponent<DialogButton>().enabled = true;
					Jump_button.renderer.enabled = true ;
					Jump_button.GetComponent<DialogButton>().enabled = true;
					joyStick_obj.GetComponent<JoyStick>().enabled = true ;
					joy_stick_enable_chek = 1 ;
					joystick1.renderer.enabled = true ;
					joystick2.renderer.enabled = true ;
					Way_Path_Cat.SetActive(true);

				}
			}



		}

		// Runs every frame, and with level 0 every counter stays -1 so this is always true: the
		// score is saved, but only a level above 0 loads the game-over scene.
		if (checkLevelForComplete() == true)
		{
			PlayerPrefs.SetInt( "Earning" , gamePlayScript.scoreObject.GetComponent<ScoreScript>().score );
			int level = PlayerPrefs.GetInt("Level");
			if(level > 0)
			{
			Application.LoadLevel("Game Over");
			}
		
		}

	}
	/// <summary>
	/// Called by the collision event: the category comes from the parent's tag, while the collided
	/// object's own tag is then set to "Untagged".
	/// </summary>
	public void goatCollidedWithObjectType(GameObject collisionObject)
	{
		string objectTag = collisionObject.transform.parent.tag ;
		decreaseCountAccordingtoTag(objectTag);
		collisionObject.transform.tag = "Untagged";

	}

	/// <summary>
	/// Levels 1 to 10 set goals and move each used icon into the next slot in order, and any other
	/// level leaves every counter at -1, so it counts as complete at once.
	/// </summary>
	void initilizeValuesPerLevel()
	{
		int level = PlayerPrefs.GetInt("Level");
		switch(level)
		{
		  case 1:
			booksCount = 5; coinCount = 1;
			booksObjective.transform.position = place1.transform.position;
			coinObjective.transform.position = place2.transform.position;
			break;
			
		case 2:
			dustbinCount = 2; lampsCount = 2; coinCount = 2;
			dustbinObjective.transform.position = place1.transform.position;
			lampsObjective.transform.position   = place2.transform.position;
			coinObjective.transform.position = place3.transform.position;
			break;
		case 3:
			utensilsCount = 2; personCount = 1; coinCount = 2;
			utensilsObjective.transform.position = place1.transform.position;
			personObjective.transform.position   = place2.transform.position;
			coinObjective.transform.position = place3.transform.position;
			break;
			
		case 4:
			ovenCount = 1; booksCount = 5; dustbinCount = 2; coinCount = 3;
			ovenObjective.transform.position = place1.transform.position;
			booksObjective.transform.position = place2.transform.position;
			dustbinObjective.transform.position = place3.transform.position;
			coinObjective.transform.position = place4.transform.position;
			break;
			
		case 5:
			bottlesCount = 5; utensilsCount = 3; decorativeItemCount = 2; coinCount = 3;
			bottlesObjective.transform.position = place1.transform.position;
			utensilsObjective.transform.position = place2.transform.position;
			decorativeItemObjective.transform.position = place3.transform.position;
			coinObjective.transform.position = place4.transform.position;
			break;
			
		case 6:
			personCount = 2; booksCount = 8; lampsCount=3; coinCount = 4;
			personObjective.transform.position = place1.transform.position;
			booksObjective.transform.position = place2.transform.position;
			lampsObjective.transform.position   = place3.transform.position;
			coinObjective.transform.position = place4.transform.position;
			break;
			
		case 7:
			dustbinCount = 3; ovenCount = 1; utensilsCount = 3; personCount = 1;coinCount = 4;
			dustbinObjective.transform.position = place1.transform.position;
			ovenObjective.transform.position = place2.transform.position;
			utensilsObjective.transform.position = place3.transform.position;
			personObjective.transform.position = place4.transform.position;
			coinObjective.transform.position = place5.transform.position;
			break;
			
		case 8:
			lampsCount = 2; booksCount = 10; decorativeItemCount = 4; personCount = 1; coinCount = 5;
			lampsObjective.transform.position = place1.transform.position;
			booksObjective.transform.position = place2.transform.position;
			decorativeItemObjective.transform.position = place3.transform.position;
			personObjective.transform.position = place4.transform.position;
			coinObjective.transform.position = place5.transform.position;
			break;
			
		case 9:
			ovenCount = 1; bottlesCount = 4; dustbinCount = 3; booksCount = 6; utensilsCount = 3; coinCount = 6;
			ovenObjective.transform.position = place1.transform.position;
			bottlesObjective.transform.position = place2.transform.position;
			dustbinObjective.transform.position = place3.transform.position;
			booksObjective.transform.position = place4.transform.position;
			utensilsObjective.transform.position = place5.transform.position;
			coinObjective.transform.position = place6.transform.position;
			break;
		case 10:
				booksCount = 10; lampsCount = 3; utensilsCount = 4; dustbinCount = 3;decorativeItemCount = 4 ; personCount = 2 ; coinCount = 10;
			booksObjective.transform.position = place1.transform.position;
			lampsObjective.transform.position = place2.transform.position;
			utensilsObjective.transform.position = place3.transform.position;
			dustbinObjective.transform.position = place4.transform.position;
			decorativeItemObjective.transform.position = place5.transform.position;
			personObjective.transform.position = place6.transform.position;
			coinObjective.transform.position = place7.transform.position;
			break;
		}

		// Totals are copied after the switch, so unused categories keep -1 as their total as well.
		totaldustbinCount = dustbinCount;
		totalbooksCount = booksCount;
		totalcoinCount = coinCount;
		totallampsCount = lampsCount;
		totalpersonCount = personCount;
		totalovenCount = ovenCount;
		totalutensilsCount = utensilsCount;
		totalbottlesCount = bottlesCount;
		totaldecorativeItemCount = decorativeItemCount;

	}

	/// <summary>
	/// The &gt; 0 guard stops at 0 and leaves -1 alone, since without it a tag for an unused
	/// category would push its counter to -2, which checkLevelForComplete never accepts; tags not
	/// listed here are ignored.
	/// </summary>
	void decreaseCountAccordingtoTag(string tag)
	{
		switch(tag)
		{
		case "dustbin":
			if(dustbinCount > 0)
			{
				dustbinCount -- ;
			}
				break;

		case "boks":
			if(booksCount > 0)
			{
				booksCount -- ;
			}
			break;

		case "coins":
			if(coinCount > 0)
			{
				coinCount -- ;
			}
			break;

		case "lamp":
			if(lampsCount > 0)
			{
				lampsCount -- ;
			}
			break;

		case "person":
			if(personCount > 0)
			{
				personCount -- ;
			}
			break;

		case "oven":
			if(ovenCount > 0)
			{
				ovenCount -- ;
			}
			break;

		case "utensils":
			if(utensilsCount > 0)
			{
				utensilsCount -- ;
			}
			break;

		case "botles":
			if(bottlesCount > 0)
			{
				bottlesCount -- ;
			}
			break;

		case "decoItem":
			if(decorativeItemCount > 0)
			{
				decorativeItemCount -- ;
			}
			break;

		}
	}

	/// <summary>
	/// Returns true only when every counter is 0 (done) or -1 (unused), and records the
	/// level-complete result in PlayerPrefs before returning.
	/// </summary>
	bool checkLevelForComplete()
	{
		if(dustbinCount == 0 || dustbinCount == -1)
		{
			if(booksCount == 0 || booksCount == -1)
			{
				if(coinCount == 0 || coinCount == -1)
				{
					if(lampsCount == 0 || lampsCount == -1)
					{
						if(personCount == 0 || personCount == -1)
						{
							if(ovenCount == 0 || ovenCount == -1)
							{
								if(utensilsCount == 0 || utensilsCount == -1)
								{
									if(bottlesCount == 0 || bottlesCount == -1)
									{
										if(decorativeItemCount == 0 || decorativeItemCount == -1)
										{
											PlayerPrefs.SetString("GameOver","LevelComplete");
											PlayerPrefs.Save();
											return true;
										}
									}
								}
							}
						}
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Shows only categories with a counter of 0 or more. On the first display the text is the
	/// remaining count, e.g. "x5", and later it is collected over total, so 2 books left of 5 shows
	/// "3/5".
	/// </summary>
	void setObjectiveIconsOnDialouge()
	{
		if(dustbinCount >= 0)
		{
			dustbinObjective.SetActive(true);
			if(firstDisplay)
			{
				dustbinObjective.GetComponentInChildren<TextMesh>().text = "x" + dustbinCount.ToString();
			}
			else
			{
				dustbinObjective.GetComponentInChildren<TextMesh>().text = (totaldustbinCount - dustbinCount).ToString() + "/" + totaldustbinCount.ToString();
			}
		}

		if(booksCount >= 0)
		{
			booksObjective.SetActive(true);
			if(firstDisplay)
			{
				booksObjective.GetComponentInChildren<TextMesh>().text = "x" + booksCount.ToString();
			}
			else
			{
				booksObjective.GetComponentInChildren<TextMesh>().text = (totalbooksCount - booksCount).ToString() + "/" + totalbooksCount.ToString();
			}
		}

		if(coinCount >= 0)
		{
			coinObjective.SetActive(true);
			if(firstDisplay)
			{
				coinObjective.GetComponentInChildren<TextMesh>().text = "x" + coinCount.ToString();
			}
			else
			{
				coinObjective.GetComponentInChildren<TextMesh>().text = (totalcoinCount - coinCount).ToString() + "/" + totalcoinCount.ToString();
			}
		}

		if(lampsCount >= 0)
		{
			lampsObjective.SetActive(true);
			if(firstDisplay)
			{
				lampsObjective.GetComponentInChildren<TextMesh>().text = "x" + lampsCount.ToString();
			}
			else
			{
				lampsObjective.GetComponentInChildren<TextMesh>().text = (totallampsCount - lampsCount).ToString() + "/" + totallampsCount.ToString(); 
			}
		}

		if(personCount >= 0)
		{
			personObjective.SetActive(true);
			if(firstDisplay)
			{
				personObjective.GetComponentInChildren<TextMesh>().text = "x" + personCount.ToString();
			}
			else
			{
				personObjective.GetComponentInChildren<TextMesh>().text = (totalpersonCount - personCount).ToString() + "/" + totalpersonCount.ToString();
			}
		}

		if(ovenCount >= 0)
		{
			ovenObjective.SetActive(true);
			if(firstDisplay)
			{
				ovenObjective.GetComponentInChildren<TextMesh>().text = "x" + ovenCount.ToString();
			}
			else
			{
				ovenObjective.GetComponentInChildren<TextMesh>().text = (totalovenCount - ovenCount).ToString() + "/" + totalovenCount.ToString();
			}
		}

		if(utensilsCount >= 0)
		{
			utensilsObjective.SetActive(true);
			if(firstDisplay)
			{
				utensilsObjective.GetComponentInChildren<TextMesh>().text = "x" + utensilsCount.ToString();
			}
			else
			{
				utensilsObjective.GetComponentInChildren<TextMesh>().text = (totalutensilsCount - utensilsCount).ToString() + "/" + totalutensilsCount.ToString();
			}
		}

		if(bottlesCount >= 0)
		{
			bottlesObjective.SetActive(true);
			if(firstDisplay)
			{
				bottlesObjective.GetComponentInChildren<TextMesh>().text = "x" + bottlesCount.ToString();
			}
			else
			{
				bottlesObjective.GetComponentInChildren<TextMesh>().text = (totalbottlesCount - bottlesCount).ToString() + "/" + totalbottlesCount.ToString();
			}
		}

		if(decorativeItemCount >= 0)
		{
			decorativeItemObjective.SetActive(true);
			if(firstDisplay)
			{
				decorativeItemObjective.GetComponentInChildren<TextMesh>().text = "x" + decorativeItemCount.ToString();
			}
			else
			{
				decorativeItemObjective.GetComponentInChildren<TextMesh>().text = (totaldecorativeItemCount - decorativeItemCount).ToString() + "/" + totaldecorativeItemCount.ToString();
			}
		}
	}

	/// <summary>
	/// Handler for the play button and for the level-0 start, and since obj is not read, null is
	/// accepted.
	/// </summary>
	void playGameButtonAction(GameObject obj)
	{
		mainAudioSource.PlayOneShot(clickSound);
		objective_chek = 1;
		gameTimer.SetActive(true);
		objectivesDialouge.SetActive(false);

		gamePlayScript.joyStick.GetComponent<JoyStick>().joystickEnabled  = true;
		// Only the first press starts the camera animation and the cinematic, so closing help
		// later resumes play without replaying it.
		if (came_chek == 0)
		{
			outerCam.animation.Play();
			came_chek =1;
		}
	}

	/// <summary>
	/// Does nothing while the pause or goals dialog is open, and otherwise reopens the goals dialog
	/// in progress mode with the joystick off until play is pressed again.
	/// </summary>
	void helpGameButtonAction(GameObject obj)
	{

		if(pause_Dialog.activeInHierarchy == false && objectivesDialouge.activeInHierarchy == false )
		{
			mainAudioSource.PlayOneShot(clickSound);
			objective_chek = 0;
			firstDisplay = false;
			objectivesDialouge.SetActive(true);
			gamePlayScript.joyStick.GetComponent<JoyStick>().joystickEnabled  = false;
			setObjectiveIconsOnDialouge();
		}
	}

	void OnDisable()
	{
		CatCollisionScript.GoatCollisionWithObjectType_ -= goatCollidedWithObjectType;
	}
}
