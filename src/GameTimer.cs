/*
 * Draws a shrinking time bar with OnGUI and measures round time against Time.timeSinceLevelLoad.
 * Elapsed time is now minus start minus paused_seconds. Pause and Resume add each paused interval
 * to paused_seconds, and Increment and Decrement shift start. SetTimeDuration must run before the
 * bar can shrink, since it sets both the length of a timing interval and pixelsPerSecond.
 * StartTime resets everything and then sets isStarted. GetElapsedTime and Toggle both refresh the
 * cached seconds.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour {
	
	
	private bool isStarted = false;
	public bool isPaused = false;
	
	private float timeDelay = 0;
	
	/// <summary>
	/// -1 until reset or StartTime first runs.
	/// </summary>
	private double start = -1;
	private double startTime = -1;
	private double seconds = -1;
	
	private double start_paused_seconds = -1;
	private double paused_seconds = -1;

	private float pixelsPerSecond;
	public Texture2D texture_gameplay_timebar_clock,texture_gameplay_timebar,texture_gameplay_timerbar_back;
	
	Rect timebar_rect;
	
	void Awake()
	{
		// Textures load here, after Unity has filled in the serialized fields.
		texture_gameplay_timebar_clock = (Texture2D)Resources.Load("GamePlay/timebar_clock",typeof(Texture2D));
		texture_gameplay_timebar = (Texture2D)Resources.Load("GamePlay/timebar",typeof(Texture2D));
		texture_gameplay_timerbar_back = (Texture2D)Resources.Load("GamePlay/timebar_back",typeof(Texture2D));
		
		timebar_rect = new Rect (Utils.getX (525), Utils.getY (25), 
		                         Utils.getX (texture_gameplay_timebar.width), Utils.getY (texture_gameplay_timebar.height));
	}
	
	public void ResetTime()
	{
		// Restores the bar to its full scaled width.
		timebar_rect.width =Utils.getX (texture_gameplay_timebar.width);
		start = Time.timeSinceLevelLoad;
	}
	void OnGUI()
	{     
		GUI.depth=2;
		DrawBackground(520,20,texture_gameplay_timerbar_back,-5,-5);
		DrawTimeBar (525, 25, texture_gameplay_timebar, -5, -5);  
		DrawBackground(445,0,texture_gameplay_timebar_clock,-10,-10);		
	}
	
	private void DrawBackground(float x,float y,Texture2D texture_, float offsetX, float offsetY)
	{
		offsetX = texture_.width * (offsetX / 100.0f);
		// Offsets are percentages of the texture size: a 40 px tall texture with offsetY -5 is
		// drawn 38 px tall before scaling.
		offsetY = texture_.height * (offsetY / 100.0f);	
		
		GUI.DrawTexture(new Rect (Utils.getX (x), Utils.getY (y), Utils.getX (texture_.width), 
		                          Utils.getY (texture_.height + offsetY)), texture_);
		
	}
	
	
	private void DrawTimeBar(float x,float y,Texture2D texture_, float offsetX, float offsetY)
	{
		offsetX = Utils.getX(texture_.width) * (offsetX / 100.0f);
		offsetY = Utils.getY(texture_.height)  * (offsetY / 100.0f);
		
		// While paused or not started, the width is left as it was, so the bar freezes.
		if(!isPaused && isStarted)
		{
			// pixelsPerSecond is the texture width over the duration: a 200-pixel bar over
			// 100 s loses 2 px/s and is empty at 100 s.
			timebar_rect.width = Utils.getX (texture_gameplay_timebar.width) - 
				Utils.getX (pixelsPerSecond) * (float)(Time.timeSinceLevelLoad - start - paused_seconds);	
		}
		
		GUI.DrawTexture(timebar_rect, texture_);
	}	
	
	public void reset()
	{
		ResetTime();
		isStarted = false;
 		isPaused = false;
		start_paused_seconds = 0;
		paused_seconds = 0;
		start = Time.timeSinceLevelLoad;
		startTime = 0;
	}
	
	
	public void StartTime()
	{
		reset();
		startTime = 0;
		
		start = Time.timeSinceLevelLoad;
		
		isStarted = true;
	}
	
	public void Pause()
	{
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}
	public void Resume()
	{
		isPaused = false;
		// Pausing at 30 s and resuming at 35 s adds 5 to paused_seconds, so elapsed time excludes
		// the pause.
		paused_seconds += (Time.timeSinceLevelLoad - start_paused_seconds);
	}
	
	
	public void SetTimeDuration(float t)
	{
		timeDelay = t;
		// t must be nonzero: float division by zero gives infinity rather than throwing.
		pixelsPerSecond = texture_gameplay_timebar.width/ timeDelay;
	}
	
	
	public void Increment(float t)
	{
		// Moving start later removes t seconds from elapsed time. If start passes the current
		// time, reset also clears isStarted.
		start += t;
		if (start > Time.timeSinceLevelLoad)
			reset();
	}
	
	public void Decrement(float t)
	{
		start -= t;
		if (start < 0)
			reset();
	}
	
	public int GetElapsedTime()
	{
		
		// While paused, this returns the last cached value, truncated toward zero.
		if(!isPaused)
		{
			seconds = (Time.timeSinceLevelLoad - start - paused_seconds);
			return (int)( seconds );
		}
		return (int)seconds;
	}
	
	public bool Toggle()
	{
		if(!isPaused)
		{
			
			seconds = (Time.timeSinceLevelLoad - start - paused_seconds);
			
			// True once per interval: with timeDelay 60, the first true is at 60.2 s elapsed,
			// which sets startTime to 60.2, and the next is at 120.2 s.
			if (seconds - startTime >= timeDelay) 
			{
				startTime = seconds;
				return true;
			}
			return false;
		}
		return false;
	}
}
