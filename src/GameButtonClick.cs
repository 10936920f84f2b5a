/*
 * Runs the in-game Menu and Replay buttons. Each click plays the shared click sound, saves the
 * current boost value to PlayerPrefs and loads the matching scene. When the component starts, it
 * may also show an interstitial ad.
 */
using UnityEngine;

public class GameButtonClick : MonoBehaviour
{
	public AudioSource clickAudio;
	public int adInt;
	
	void Awake()
	{

	}
	
	void Start ()
	{
		// The int overload of Random.Range excludes its upper bound, so adInt is 0 to 4 and the ad
		// branch has a one-in-five chance.
		adInt = Random.Range(0, 5);
		clickAudio = GameObject.FindWithTag("AudioClick").audio;
		
		// Time.time counts seconds since the game began, so no ad appears in the first 15 seconds
		// of play.
		if (adInt == 1 && Time.time >= 15 && UnityEngine.Advertisements.Advertisement.isReady())
		{
			UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
	        options.pause = true;
	        options.resultCallback = result => { Debug.Log(result.ToString()); };
	        UnityEngine.Advertisements.Advertisement.Show("defaultVideoAndPictureZone", options);
		}
	}

	void Update ()
	{

	}
	
	void OnClick()
	{
		clickAudio.audio.Play();
		
		string button = gameObject.name;
		
		// The button's GameObject name picks the action, so renaming it in the scene makes the
		// click do nothing but play the sound.
		switch (button)
		{
			case "Menu":
				Application.LoadLevel("Menu");
				PlayerPrefs.SetInt("BoostValue", (int)Boost.boostValue);
				break;
				
			case "Replay":
				Application.LoadLevel("Main");
				PlayerPrefs.SetInt("BoostValue", (int)Boost.boostValue);
				break;
		}
	}
	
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
