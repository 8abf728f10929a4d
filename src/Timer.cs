using UnityEngine;


public class Timer : MonoBehaviour
{ 
	public bool isStarted; 
	public bool isPaused; 
	private float timeDelay; 
	/// <summary>
	/// -1 marks never set; GetElapsedTime returns -1 before the first running read.
	/// </summary>
	private double start = -1, startTime = -1, seconds = -1;
	private double start_paused_seconds = -1, paused_seconds = -1;


	public void reset(){
		 isStarted = false;
		 start_paused_seconds = 0; 
		 paused_seconds = 0; 
		 isPaused = false;
		 // Timing counts from the current level load time, so a level reload restarts the base.
		 start = Time.timeSinceLevelLoad;
		 startTime = 0;
	}

	public void Stop()
	{ 
		reset(); 
		isPaused = false; 
		isStarted = false; 
	} 

	public void StartTimer() 
	{ 
		// A second call while running is ignored, keeping the first start time.
		if (isStarted) return; 
		reset();
		startTime = 0;
		start = Time.timeSinceLevelLoad; 
		isStarted = true; 
		isPaused = false; 
	}

	public void pause() 
	{ 
		start_paused_seconds = Time.timeSinceLevelLoad; //feed the start_paused_seconds 
		isPaused = true;

	} 

	public void resume()
	{ 
		isPaused = false;
		// Adds up every pause, so elapsed time skips all paused spans, e.g. two 3 s pauses
		// subtract 6 s.
		paused_seconds += (Time.timeSinceLevelLoad - start_paused_seconds);//substract the end_pause_time with start_pause time and store it inside paused_time

	} 

	 

	public void SetTimeDuration(float t)
	{
		timeDelay = t;
	}
	public void Increment(float t)
	{ 
		start += t;
		// Increment moves start later and so shortens elapsed time; past now it would go negative,
		// so the timer resets instead.
		if (start > Time.timeSinceLevelLoad) // start time cannot be greater than the game elapsed time
		{
			reset();
		}
	} 

	public void Decrement(float t)
	{ 
		start -= t;
		if (start < 0) //start cannot go below 0
		{
			reset();	
		}
	} 

	public int GetElapsedTime()
	{ 
		if (!isPaused && isStarted) 
		{
			 seconds = Time.timeSinceLevelLoad - start - paused_seconds; //game is playing. So calculate the new time till the game is paused 
			return (int)seconds; 
		} 
		// While paused or stopped, the last computed value is returned unchanged.
		return (int)seconds; 
	} 

	public float GetElapsedSeconds()
	{ 
		if (!isPaused && isStarted) 
		{
			seconds = Time.timeSinceLevelLoad - start - paused_seconds; 
			return (float)seconds; 
		} 
		return (float)seconds;
	} 

	public bool Toggle() 
	{ 
		if (!isPaused && isStarted)
		{
			seconds = Time.timeSinceLevelLoad - start - paused_seconds; 
			// Ticks once per timeDelay interval: with delay 2, true at 2, 4, 6 s; startTime marks
			// the last tick.
			if(seconds-startTime >= timeDelay) 
			{ 
				startTime = seconds; 
				return true; 
			}
			else
			return false;
		}
		return false;
	} 
}
