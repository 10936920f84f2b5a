/*
 * Sets up the level-select screen. For each of levels 1 to 10 it reads the LevelNUnlocked key from
 * PlayerPrefs and shows either the level's number label or its lock sprite, never both.
 * GameController writes these keys when the level before is completed, and MenuButtonClick writes
 * them when a level is bought with boost.
 */
using UnityEngine;

public class LevelController : MonoBehaviour
{
	public UILabel L1Num;
	public UISprite L1Lock;
	
	public UILabel L2Num;
	public UISprite L2Lock;
	
	public UILabel L3Num;
	public UISprite L3Lock;
	
	public UILabel L4Num;
	public UISprite L4Lock;
	
	public UILabel L5Num;
	public UISprite L5Lock;
	
	public UILabel L6Num;
	public UISprite L6Lock;
	
	public UILabel L7Num;
	public UISprite L7Lock;
	
	public UILabel L8Num;
	public UISprite L8Lock;
	
	public UILabel L9Num;
	public UISprite L9Lock;
	
	public UILabel L10Num;
	public UISprite L10Lock;

	void Start ()
	{
		// Level 1 is set unlocked on every start, so its lock is always hidden and the else branch
		// below cannot run.
		PlayerPrefs.SetInt("Level1Unlocked", 1);
		
		if (PlayerPrefs.GetInt("Level1Unlocked") == 1)
		{
			L1Lock.active = false;
			L1Num.active = true;
		}
		
		else
		{
			L1Lock.active = true;
			L1Num.active = false;
		}
		
		// GetInt returns 0 for a key that was never set, so a level never unlocked shows its lock.
		// Only the exact value 1 counts as unlocked.
		if (PlayerPrefs.GetInt("Level2Unlocked") == 1)
		{
			L2Lock.active = false;
			L2Num.active = true;
		}
		
		else
		{
			L2Lock.active = true;
			L2Num.active = false;
		}
		
		if (PlayerPrefs.GetInt("Level3Unlocked") == 1)
		{
			L3Lock.active = false;
			L3Num.active = true;
		}
		
		else
		{
			L3Lock.active = true;
			L3Num.active = false;
		}
		
		if (PlayerPrefs.GetInt("Level4Unlocked") == 1)
		{
			L4Lock.active = false;
			L4Num.active = true;
		}
		
		else
		{
			L4Lock.active = true;
			L4Num.active = false;
		}
		
		if (PlayerPrefs.GetInt("Level5Unlocked") == 1)
		{
			L5Lock.active = false;
			L5Num.active = true;
		}
		
		else
		{
			L5Lock.active = true;
			L5Num.active = false;
		}
		
		if (PlayerPrefs.GetInt("Level6Unlocked") == 1)
		{
			L6Lock.active = false;
			L6Num.active = true;
		}
		
		else
		{
			L6Lock.active = true;
			L6Num.active = false;
		}
		
		if (PlayerPrefs.GetInt("Level7Unlocked") == 1)
		{
			L7Lock.active = false;
			L7Num.active = true;
		}
		
		else
		{
			L7Lock.active = true;
			L7Num.active = false;
		}
		
		if (PlayerPrefs.GetInt("Level8Unlocked") == 1)
		{
			L8Lock.active = false;
			L8Num.active = true;
		}
		
		else
		{
			L8Lock.active = true;
			L8Num.active = false;
		}
		
		if (PlayerPrefs.GetInt("Level9Unlocked") == 1)
		{
			L9Lock.active = false;
			L9Num.active = true;
		}
		
		else
		{
			L9Lock.active = true;
			L9Num.active = false;
		}
		
		if (PlayerPrefs.GetInt("Level10Unlocked") == 1)
		{
			L10Lock.active = false;
			L10Num.active = true;
		}
		
		else
		{
			L10Lock.active = true;
			L10Num.active = false;
		}
	}

	void Update ()
	{
	}
}
