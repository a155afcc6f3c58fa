using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
	/// <summary>
	/// Fields start at -1; seconds is refreshed only inside Toggle, GetElapsedTime and
	/// GetElapsedSeconds.
	/// </summary>
	private double start = -1, startTime = -1, seconds = -1, start_paused_seconds = -1, paused_seconds=-1;
	
	private bool isStarted = false;
	//start the timer and set the boolean flag isStarted
	
	private bool isPaused = false;
	//pause and resume functionality
	
	private float timeDelay;
	//How many seconds after which Toggle returns true
	
	private GameObject TimerDisplay;
	//To display the spawn timer
	
	//reset the timer variable
	public void reset()
	{
		// Set isStarted false so that we know Toggle is not usable
		isStarted =false; 
		
		start_paused_seconds = 0;
		paused_seconds =0;
		isPaused = false;
		
		//Store the current unscaled timeSinceLevelLoad for comparison
		start = Time.timeSinceLevelLoad;
		
		//Set the starTime to 0 for comarison with Toggle 
		startTime = 0;     
	}
	
	public void Start() 
	{
		//Fetch the game object where CountDownDisplay is displayed
		TimerDisplay = GameObject.Find("TimerText");

		//Reset to ensure Toggle does not return a counter value leftover from previous starts 
		reset();
		//Set the starTime to 0 for comarison with Toggle
		startTime = 0;
		
		//Store the current timeSinceLevelLoad
		start = Time.timeSinceLevelLoad;
		
		//We can use Toggle sice isStarted is set true
		isStarted = true;
		
		//Also we set isPaused to false so that we can pause and resume with calling these functions
		isPaused = false;
	}
	
	private void Update()
	{

		// Only valid in scenes at index 4 or above, since TimerPerlevel entry 0 belongs to scene
		// 4. Shows the level's budget minus rounded elapsed seconds, e.g. 120 - round(37.6) = 82.
		int countdown = GameController.TimerPerlevel[Application.loadedLevel - 4] - Mathf.RoundToInt((float)seconds);
		
		//Use the text dispaly object to display the countdown timer
		TimerDisplay.GetComponent<Text>().text = countdown.ToString ();
		
		// Number of sec completed : current time - start time - paused time

		PlayerPrefs.SetInt ("Seconds", Mathf.RoundToInt((float)seconds));
		
		// Toggle runs first, so its startTime advances even after game over; the flag stops
		// repeated game-over messages.
		if(Toggle() && !GameController.IsGameOver)
		{
			GameObject.Find("Main Camera").SendMessage("GameOverMessage",2);
			
			PlayerPrefs.SetInt ("Seconds", Mathf.RoundToInt((float)seconds));
		}
	}
	
	// function to pause the timer
	public void pause()
	{
		// Marks when the pause began; resume adds the paused span so elapsed time excludes it.
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}
	
	//function to resume the timer
	public void resume()
	{
		isPaused = false;
		paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
	}
	
	//take the timeDelay for countdown timer
	public void SetTimeDuration(float t)
	{
		timeDelay = t;
	}
	
	// to increment the value of timer 
	public void Increment(float t)
	{
		// A later start shrinks elapsed time; a start beyond the current time resets the timer.
		start +=t;
		if(start > Time.timeSinceLevelLoad)
		{
			reset();
		}
		
	}
	
	//to decrement the time of timer
	public void Decrement(float t)
	{
		// An earlier start grows elapsed time; a start below zero resets the timer.
		start -=t;
		if(start < 0)
		{
			reset();
		}
	}
	
	// To return the time elapsed since the start of the timer in int
	public int GetElapsedTime()
	{
		// While paused, the last computed value is returned unchanged.
		if(!isPaused)
		{	
			seconds = Time.timeSinceLevelLoad - start -paused_seconds;
			return (int)seconds;
		}
		else
		{
			return (int) seconds;
		}
		
	}
	
	// To return the time elapsed since the start of the timer in float
	public float GetElapsedSeconds()
	{
		if(!isPaused)
		{
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (float) seconds;
		}
		else
		{
			return (float) seconds;
		}
		
	}
	
	// To see if the time delay has passed since the last time true was returned
	public bool Toggle()
	{
		// While paused or once ControlManager.reached is set, seconds stops updating, so the shown
		// countdown freezes.
		if(!isPaused && !ControlManager.reached)
		{
			//Calculate how many secands passed
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			
			// Has the time delay passed since the last true has been returned
			if(seconds - startTime >= timeDelay)
			{
				//Start time = current number of seconds
				startTime =seconds;
				
				//Time delay has passed
				return true;
			}
			else
			{
				//Time delay has NOT passed
				return false;
		  }
		}
		else
		{
			return false;
		}
		
	}
}
