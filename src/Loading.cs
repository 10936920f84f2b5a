/*
 * Starts the ad service when the platform supports it and marks the free version in PlayerPrefs.
 * Once Time.time passes four seconds it loads the Menu scene.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
	void Awake()
	{
		if (UnityEngine.Advertisements.Advertisement.isSupported)
		{
			UnityEngine.Advertisements.Advertisement.allowPrecache = true;
			UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
			Debug.Log("Init UnityAds");
		}
		
		else
		{
			Debug.Log("Platform not supported");
		}
	}
	
	void Start()
	{
		PlayerPrefs.SetInt("FreeVersion", 1);
	}
	
	void Update()
	{
		if (Time.time > 4)
		{
			Application.LoadLevel("Menu");
		}
	}
}
