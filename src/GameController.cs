/*
 * Runs one timed level. On start it shows the car chosen in PlayerPrefs and activates the
 * environment and course for whichever static LevelNActive flag the menu set. Each frame it counts
 * down from allowedTime, compares Collect.checkpoint against the level's checkpoint total, and
 * shows a complete, out-of-time or paused panel. The level flags, allowedTime and nPenalty are
 * static, so their values carry over from the menu scene. Completing a level writes the next
 * level's unlock key to PlayerPrefs, which LevelController and MenuButtonClick read back.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
	public GameObject car1;
	public GameObject car2;
	public GameObject spawn;
	
	/// <summary>
	/// The number of checkpoints the active level needs. Start sets it from the active level flag,
	/// and Update compares it with Collect.checkpoint.
	/// </summary>
	public int checkpointTotal;
	public bool missionComplete;
	/// <summary>
	/// Penalty seconds taken off the remaining time, one second per unit. It is reset to 0 on each
	/// Start.
	/// </summary>
	public static int nPenalty;
	public float startTime;
	public int timerTime;
	public int timerMinutes;
	public int timerSeconds;
	public int timerFraction;
	public int checkpointLimit;
	
	public string textTime;
	
	/// <summary>
	/// Seconds allowed for the level, set by MenuButtonClick before it loads a level.
	/// </summary>
	public static int allowedTime;
	
	public GUITexture quit;
	public GUITexture quitA;
	public GameObject replayPanel;
	
	public UILabel replayText;
	public UILabel timer;
	
	public GameObject environment1;
	public GameObject environment2;
	public GameObject level1;
	public GameObject level2;
	public GameObject level3;
	public GameObject level4;
	public GameObject level5;
	public GameObject level6;
	public GameObject level7;
	public GameObject level8;
	public GameObject level9;
	public GameObject level10;
	public GameObject level11;
	public GameObject level12;
	public GameObject level13;
	public GameObject level14;
	public GameObject level15;
	
	public GameObject barrier;

	/// <summary>
	/// MenuButtonClick clears all of these before setting one, so when set that way only one is
	/// true at a time.
	/// </summary>
	public static bool Level1Active;
	public static bool Level2Active;
	public static bool Level3Active;
	public static bool Level4Active;
	public static bool Level5Active;
	public static bool Level6Active;
	public static bool Level7Active;
	public static bool Level8Active;
	public static bool Level9Active;
	public static bool Level10Active;
	
	void Start ()
	{
		// CarSelect 0 shows car1 and 1 shows car2. Any other value leaves both as they were placed
		// in the scene.
		if (PlayerPrefs.GetInt("CarSelect") == 0)
		{
			car1.active = true;
			car2.active = false;
		}
		
		if (PlayerPrefs.GetInt("CarSelect") == 1)
		{
			car1.active = false;
			car2.active = true;
		}
		
		// Time.timeScale is global and keeps its value across scene loads. The out-of-time and
		// pause paths set it to 0, so resetting it here keeps a replayed level from starting
		// frozen.
		nPenalty = 0;
		startTime = Time.time;
		Time.timeScale = 1;
		
		quitA.active = false;
		replayPanel.active = false;
		
		// Everything is hidden first so only the chosen level and its environment end up active.
		// If no flag is true, checkpointTotal keeps its Inspector value.
		DeactivateAll();
		
		if (Level1Active == true)
		{
			environment1.active = true;
			level1.active = true;
			checkpointTotal = 9;
		}
		
		if (Level2Active == true)
		{
			environment1.active = true;
			level2.active = true;
			checkpointTotal = 10;
		}
		
		if (Level3Active == true)
		{
			environment1.active = true;
			level3.active = true;
			checkpointTotal = 10;
		}
		
		if (Level4Active == true)
		{
			environment1.active = true;
			level4.active = true;
			checkpointTotal = 8;
		}
		
		if (Level5Active == true)
		{
			environment1.active = true;
			level5.active = true;
			checkpointTotal = 3;
		}
		
		if (Level6Active == true)
		{
			environment1.active = true;
			level6.active = true;
			checkpointTotal = 4;
		}
		
		if (Level7Active == true)
		{
			environment1.active = true;
			level7.active = true;
			checkpointTotal = 8;
		}
		
		// Levels 8 to 10 use the second environment, and levels 1 to 7 use the first.
		if (Level8Active == true)
		{
			environment2.active = true;
			level8.active = true;
			checkpointTotal = 12;
		}
		
		if (Level9Active == true)
		{
			environment2.active = true;
			level9.active = true;
			checkpointTotal = 5;
		}
		
		if (Level10Active == true)
		{
			environment2.active = true;
			level10.active = true;
			checkpointTotal = 12;
		}
	}
	
	void Update ()
	{
		// This gives the remaining whole seconds. For example, allowedTime 20, 7.4 s elapsed and
		// nPenalty 3 give (int)(20 - 10.4) = 9. The cast truncates toward zero.
		timerTime = (int)(allowedTime - (Time.time-startTime + nPenalty * 1));
		timerMinutes = timerTime / 60;
		// For example, 75 seconds gives minutes 1 and seconds 15, shown as 01:15.
		timerSeconds = timerTime % 60;
		textTime = string.Format("{0:00}:{1:00}", timerMinutes, timerSeconds);
		
		if (timerTime >= 0)
		{
			timer.text = textTime.ToString();
	
			// Completion is checked only while time remains. Once reached, missionComplete keeps
			// the out-of-time panel below from showing. This block runs every frame after
			// completion, so the same unlock key is written again each frame.
			if (Collect.checkpoint == checkpointTotal)
			{
				replayPanel.active = true;
				replayText.text = "LEVEL COMPLETE!";
				missionComplete = true;
				timer.active = false;
				
				if (Level1Active == true)
				{
					PlayerPrefs.SetInt("Level2Unlocked", 1);
				}
			
				if (Level2Active == true)
				{
					PlayerPrefs.SetInt("Level3Unlocked", 1);
				}
				
				if (Level3Active == true)
				{
					PlayerPrefs.SetInt("Level4Unlocked", 1);
				}
				
				if (Level4Active == true)
				{
					PlayerPrefs.SetInt("Level5Unlocked", 1);
				}
				
				if (Level5Active == true)
				{
					PlayerPrefs.SetInt("Level6Unlocked", 1);
				}
				
				if (Level6Active == true)
				{
					PlayerPrefs.SetInt("Level7Unlocked", 1);
				}
				
				if (Level7Active == true)
				{
					PlayerPrefs.SetInt("Level8Unlocked", 1);
				}
				
				if (Level8Active == true)
				{
					PlayerPrefs.SetInt("Level9Unlocked", 1);
				}
				
				if (Level9Active == true)
				{
					PlayerPrefs.SetInt("Level10Unlocked", 1);
				}
			}
		}
	
		// A completed level is never failed here. Setting timeScale to 0 also stops Time.time, so
		// timerTime stops changing.
		if (timerTime <= 0 && missionComplete == false)
		{
			Time.timeScale = 0;
			replayPanel.active = true;
			replayText.text = "OUT OF TIME";
		}
		
		// Only the first touch is tested, and only in its Began phase, so holding a finger on the
		// quit texture pauses once.
		if (Input.touchCount > 0)
		{
			Touch touch = Input.touches[0];
			
			if (quit.HitTest(touch.position) && touch.phase == TouchPhase.Began)
			{
				Time.timeScale = 0;
				quitA.active = true;
				replayPanel.active = true;
				replayText.text = "PAUSED";
			}
		}
	}
	
	/// <summary>
	/// Hides both environments and levels 1 to 10 so that Start can enable one set.
	/// </summary>
	void DeactivateAll()
	{
		environment1.active = false;
		environment2.active = false;
		level1.active = false;
		level2.active = false;
		level3.active = false;
		level4.active = false;
		level5.active = false;
		level6.active = false;
		level7.active = false;
		level8.active = false;
		level9.active = false;
		level10.active = false;
	}
}
