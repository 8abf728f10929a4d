/*
 * Counts down a per-level time limit and shows what is left on this object's TextMesh. Start sets
 * the limit from the "Level" PlayerPref. Each Update subtracts frame time unless
 * GamePlay.time_chek is 1, ends the level at zero and redraws the text.
 */
using UnityEngine;

public class LevelTime : MonoBehaviour
{

	float levelTime;
	float minutes;
	float seconds;
	float hours;
	TextMesh textMesh;
	void Start ()
	{
		textMesh = gameObject.GetComponent<TextMesh>();		
		setLevelTime();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(GamePlay.time_chek!=1)
		{
		levelTime -= Time.deltaTime;
		if(levelTime<=0f)
		{
			PlayerPrefs.SetString("GameOver","TimeUp");
			PlayerPrefs.Save();
			Application.LoadLevel("Game Over");
		}
		calculateTimeValeus();
		string newTime = string.Empty;
		// Minutes and hours are totals, not remainders, and each shows only above 1: 150 s gives
		// "2:30", and 45 s gives "45".
		if(hours>1)
		{
			newTime += (int)hours + ":";
		}
		if(minutes>1)
		{
			newTime += (int)minutes + ":";
		}
			newTime += ((int)seconds).ToString(newTime == string.Empty ? "0" : "00");			
		textMesh.text = newTime;
		}
	}
	
	private void calculateTimeValeus ()
	{
		minutes =  levelTime/60;
		hours = minutes/60;
		seconds = levelTime%60;
	}
	
	private void setLevelTime ()
	{
		// Levels outside 0 to 15 leave levelTime at 0, so the countdown ends on its first tick.
		int currentLevel = PlayerPrefs.GetInt("Level");
		switch(currentLevel)
		{
		case 0:
			levelTime = 2000f;
			break;
		case 1:
			levelTime = 150f;
			break;
		case 2:
			levelTime = 220f;
			break;
		case 3:
			levelTime = 250f;
			break;
		case 4:
			levelTime = 230f;
			break;
		case 5:
			levelTime = 300f;
			break;
		case 6:
			levelTime = 400f;
			break;
		case 7:
			levelTime = 400f;
			break;
		case 8:
			levelTime = 500f;
			break;
		case 9:
			levelTime = 550f;
			break;
		case 10:
			levelTime = 600f;
			break;
		case 11:
			levelTime = 600f;
			break;
		case 12:
			levelTime = 600f;
			break;
			case 13:
			levelTime = 600f;
			break;
			case 14:
			levelTime = 600f;
			break;
			case 15:
			levelTime = 600f;
			break;
		}
		
		PlayerPrefs.SetInt("Time",(int)levelTime);
	}
}
