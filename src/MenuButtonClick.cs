/*
 * Handles the menu and level-select buttons, with the clicked GameObject's name picking the
 * action: a rewarded ad, a scene change, a car choice or a level start. Starting a level clears
 * every GameController level flag, sets one flag and that level's time limit as statics, and loads
 * the scene named Loading. Locked levels 2 to 10 can be bought when Boost.boostValue covers the
 * matching MenuController.costValN price. The new balance and the unlock are then saved to
 * PlayerPrefs. The loading object is switched on just before each scene change.
 */
using UnityEngine;

public class MenuButtonClick : MonoBehaviour
{
	private const string STORE_CUSTOM = "store";
	private const string SKU = "sku";

	public GameObject panel1;
	public GameObject missionsPanel;
	public AudioSource clickAudio;
	public static int scoreCount;
	public GameObject loading;
	
	void Start()
	{
		// Gives IAPUnlocked a default of 0 the first time this runs and leaves any stored value as
		// it is.
		if (!PlayerPrefs.HasKey("IAPUnlocked"))
		{
			PlayerPrefs.SetInt("IAPUnlocked", 0);
		}
		
		clickAudio = GameObject.FindWithTag("AudioClick").audio;
		// The loading overlay starts hidden and is shown only when a button changes scene.
		loading.active = false;
	}
	
	/// <summary>
	/// The reward for a fully watched ad is 50 boost. It is saved at once so that it persists in
	/// PlayerPrefs.
	/// </summary>
	public void OnAdvertisementFinished()
    {
		Boost.boostValue += 50;
		PlayerPrefs.SetInt("BoostValue", (int)Boost.boostValue);
    }
	
	public void OnAdvertisementSkipped()
	{
	}
	
	void OnClick()
	{
		clickAudio.audio.Play();
		
		string button = gameObject.name;
		
		switch (button)
		{
			case "WatchAdButton":
				Debug.Log("WatchAdButton clicked");
				if (UnityEngine.Advertisements.Advertisement.isReady())
                {
					UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
            		options.pause = true;
            		// The result is matched by its ToString text, so only Finished and Skipped
            		// reach the handlers. Any other result is only logged.
            		options.resultCallback = result => { Debug.Log(result.ToString()); if (result.ToString() == "Finished") { OnAdvertisementFinished(); } if (result.ToString() == "Skipped") { OnAdvertisementSkipped(); }};
            		UnityEngine.Advertisements.Advertisement.Show("rewardedVideoZone", options);
				}
				break;
				
			case "PlayButton":
				Debug.Log("Play");
				
				// Car 1 can always start play. Car 2 can start only when Car2Unlock is not 0;
				// otherwise the click does nothing but play the sound.
				if (PlayerPrefs.GetInt("CarSelect") == 0)
				{
					loading.active = true;
					Application.LoadLevel("Levels");
				}
				
				else if (PlayerPrefs.GetInt("CarSelect") == 1 && PlayerPrefs.GetInt("Car2Unlock") != 0)
				{
					loading.active = true;
					Application.LoadLevel("Levels");
				}
				break;
				
			case "JetFuelButton":
				Debug.Log("NOS");
				loading.active = true;
				Application.LoadLevel("Unlock");
				break;
				
			case "MenuButton":
				loading.active = true;
				Application.LoadLevel("Menu");
				break;
				
			case "LevelsButton":
				loading.active = true;
				Application.LoadLevel("Levels");
				break;
				
			case "Car1Button":
				// GameController reads this key to choose between car1 and car2.
				PlayerPrefs.SetInt("CarSelect", 0);
				break;
				
			case "Car2Button":
				PlayerPrefs.SetInt("CarSelect", 1);
				break;
				
			case "Level1Button":
				// Boost is saved before the unlock check, so the stored value matches memory even
				// when the level stays locked.
				PlayerPrefs.SetInt("BoostValue", (int)Boost.boostValue);
				
				if (PlayerPrefs.GetInt("Level1Unlocked") == 1)
				{
					loading.active = true;
					// Clearing every flag first matters. Otherwise a flag left from an earlier
					// level would stay true, and GameController's later if-blocks would win. For
					// example, with Level1 and Level3 both set, level 3's checkpoint total would
					// be used.
					DeactivateAllActiveLevels();
					GameController.Level1Active = true;
					// allowedTime is static, so GameController sees it after the scene load. Level
					// 1 gets 20 seconds.
					GameController.allowedTime = 20;
					Application.LoadLevel("Loading");
				}
				break;
				
			case "Level2Button":
				PlayerPrefs.SetInt("BoostValue", (int)Boost.boostValue);
				
				// An unlocked level starts directly. A locked one is bought only if the boost
				// balance covers its price; otherwise the click does nothing.
				if (PlayerPrefs.GetInt("Level2Unlocked") == 1)
				{
					loading.active = true;
					DeactivateAllActiveLevels();
					GameController.Level2Active = true;
					GameController.allowedTime = 20;
					Application.LoadLevel("Loading");
				}
				
				else if (Boost.boostValue >= MenuController.costVal2)
				{
					// For example, with 300 boost and costVal2 at 100, 200 remains. The balance
					// and the unlock are both saved so the purchase persists in PlayerPrefs.
					Boost.boostValue -= MenuController.costVal2;
					loading.active = true;
					DeactivateAllActiveLevels();
					GameController.Level2Active = true;
					GameController.allowedTime = 20;
					PlayerPrefs.SetInt("Level2Unlocked", 1);
					PlayerPrefs.SetInt("BoostValue", (int)Boost.boostValue);
					Application.LoadLevel("Loading");
				}
				break;
				
			case "Level3Button":
				PlayerPrefs.SetInt("BoostValue", (int)Boost.boostValue);
				
				if (PlayerPrefs.GetInt("Level3Unlocked") == 1)
				{
					loading.active = true;
					DeactivateAllActiveLevels();
					GameController.Level3Active = true;
					// Level 3 has the shortest limit, 13 seconds, against 20 for levels 1, 2, 5
					// and 6.
					GameController.allowedTime = 13;
					Application.LoadLevel("Loading");
				}
				
				else if (Boost.boostValue >= MenuController.costVal3)
				{
					Boost.boostValue -= MenuController.costVal3;
					loading.active = true;
					DeactivateAllActiveLevels();
					GameController.Level3Active = true;
					GameController.allowedTime = 13;
					PlayerPrefs.SetInt("Level3Unlocked", 1);
					PlayerPrefs.SetInt("BoostValue", (int)Boost.boostValue);
					Application.LoadLevel("Loading");
				}
				break;
				
			case "Level4Button":
				PlayerPrefs.SetInt("BoostValue", (int)Boost.boostValue);
				
				if (PlayerPrefs.GetInt("Level4Unlocked") == 1)
				{
					loading.active = true;
					DeactivateAllActiveLevels();
					GameController.Level4Active = true;
					GameController.allowedTime = 21;
					Application.LoadLevel("Loading");
				}
				
				else if (Boost.boostValue >= MenuController.costVal4)
				{
					Boost.boostValue -= MenuController.costVal4;
					loading.active = true;
					DeactivateAllActiveLevels();
					GameController.Level4Active = true;
					GameController.allowedTime = 21;
					PlayerPrefs.SetInt("Level4Unlocked", 1);
					PlayerPrefs.SetInt("BoostValue", (int)Boost.boostValue);
					Application.LoadLevel("Loading");
				}
				break;
				
			case "Level5Button":
				PlayerPrefs.SetInt("BoostValue", (int)Boost.boostValue);
				
				if (PlayerPrefs.GetInt("Level5Unlocked") == 1)
				{
					loading.active = true;
					DeactivateAllActiveLevels();
					GameController.Level5Active = true;
					GameController.allowedTime = 20;
					Application.LoadLevel("Loading");
				}
				
				else if (Boost.boostValue >= MenuController.costVal5)
				{
					Boost.boostValue -= MenuController.costVal5;
					loading.active = true;
					DeactivateAllActiveLevels();
					GameController.Level5Active = true;
					GameController.allowedTime = 20;
					PlayerPrefs.SetInt("Level5Unlocked", 1);
					PlayerPrefs.SetInt("BoostValue", (int)Boost.boostValue);
					Application.LoadLevel("Loading");
				}
				break;
				
			case "Level6Button":
				PlayerPrefs.SetInt("BoostValue", (int)Boost.boostValue);
				
				if (PlayerPrefs.GetInt("Level6Unlocked") == 1)
				{
					loading.active = true;
					DeactivateAllActiveLevels();
					GameController.Level6Active = true;
					GameController.allowedTime = 20;
					Application.LoadLevel("Loading");
				}
				
				else if (Boost.boostValue >= MenuController.costVal6)
				{
					Boost.boostValue -= MenuController.costVal6;
					loading.active = true;
					DeactivateAllActiveLevels();
					GameController.Level6Active = true;
					GameController.allowedTime = 20;
					PlayerPrefs.SetInt("Level6Unlocked", 1);
					PlayerPrefs.SetInt("BoostValue", (int)Boost.boostValue);
					Application.LoadLevel("Loading");
				}
				break;
				
			case "Level7Button":
				PlayerPrefs.SetInt("BoostValue", (int)Boost.boostValue);
				
				if (PlayerPrefs.GetInt("Level7Unlocked") == 1)
				{
					loading.active = true;
					DeactivateAllActiveLevels();
					GameController.Level7Active = true;
					GameController.allowedTime = 18;
					Application.LoadLevel("Loading");
				}
				
				else if (Boost.boostValue >= MenuController.costVal7)
				{
					Boost.boostValue -= MenuController.costVal7;
					loading.active = true;
					DeactivateAllActiveLevels();
					GameController.Level7Active = true;
					GameController.allowedTime = 18;
					PlayerPrefs.SetInt("Level7Unlocked", 1);
					PlayerPrefs.SetInt("BoostValue", (int)Boost.boostValue);
					Application.LoadLevel("Loading");
				}
				break;
				
			case "Level8Button":
				PlayerPrefs.SetInt("BoostValue", (int)Boost.boostValue);
				
				if (PlayerPrefs.GetInt("Level8Unlocked") == 1)
				{
					loading.active = true;
					DeactivateAllActiveLevels();
					GameController.Level8Active = true;
					// Levels 8 and 10 get the longest limit, 23 seconds.
					GameController.allowedTime = 23;
					Application.LoadLevel("Loading");
				}
				
				else if (Boost.boostValue >= MenuController.costVal8)
				{
					Boost.boostValue -= MenuController.costVal8;
					loading.active = true;
					DeactivateAllActiveLevels();
					GameController.Level8Active = true;
					GameController.allowedTime = 23;
					PlayerPrefs.SetInt("Level8Unlocked", 1);
					PlayerPrefs.SetInt("BoostValue", (int)Boost.boostValue);
					Application.LoadLevel("Loading");
				}
				break;
				
			case "Level9Button":
				PlayerPrefs.SetInt("BoostValue", (int)Boost.boostValue);
				
				if (PlayerPrefs.GetInt("Level9Unlocked") == 1)
				{
					loading.active = true;
					DeactivateAllActiveLevels();
					GameController.Level9Active = true;
					GameController.allowedTime = 17;
					Application.LoadLevel("Loading");
				}
				
				else if (Boost.boostValue >= MenuController.costVal9)
				{
					Boost.boostValue -= MenuController.costVal9;
					loading.active = true;
					DeactivateAllActiveLevels();
					GameController.Level9Active = true;
					GameController.allowedTime = 17;
					PlayerPrefs.SetInt("Level9Unlocked", 1);
					PlayerPrefs.SetInt("BoostValue", (int)Boost.boostValue);
					Application.LoadLevel("Loading");
				}
				break;
				
			case "Level10Button":
				PlayerPrefs.SetInt("BoostValue", (int)Boost.boostValue);
				
				if (PlayerPrefs.GetInt("Level10Unlocked") == 1)
				{
					loading.active = true;
					DeactivateAllActiveLevels();
					GameController.Level10Active = true;
					GameController.allowedTime = 23;
					Application.LoadLevel("Loading");
				}
				
				else if (Boost.boostValue >= MenuController.costVal10)
				{
					Boost.boostValue -= MenuController.costVal10;
					loading.active = true;
					DeactivateAllActiveLevels();
					GameController.Level10Active = true;
					GameController.allowedTime = 23;
					PlayerPrefs.SetInt("Level10Unlocked", 1);
					PlayerPrefs.SetInt("BoostValue", (int)Boost.boostValue);
					Application.LoadLevel("Loading");
				}
				break;
		}
	}
	
	/// <summary>
	/// Resets all ten static level flags on GameController. It runs just before one flag is set for
	/// the chosen level.
	/// </summary>
	void DeactivateAllActiveLevels()
	{
		GameController.Level1Active = false;
		GameController.Level2Active = false;
		GameController.Level3Active = false;
		GameController.Level4Active = false;
		GameController.Level5Active = false;
		GameController.Level6Active = false;
		GameController.Level7Active = false;
		GameController.Level8Active = false;
		GameController.Level9Active = false;
		GameController.Level10Active = false;
	}
}
