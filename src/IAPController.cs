/*
 * Adds fixed amounts of fuel to the BoostValue stored in PlayerPrefs when a purchase button is
 * clicked, picking the amount by the button's GameObject name. It shows the stored total on a
 * label every frame.
 */
using UnityEngine;

public class IAPController : MonoBehaviour
{
	public UILabel currentFuel;
	public AudioSource clickAudio;
	
	void Start()
	{
		clickAudio = GameObject.FindWithTag("AudioClick").audio;
	}
	
	void OnClick()
	{
		clickAudio.audio.Play();
		
		string fuelPurchases = gameObject.name;
		
		switch (fuelPurchases)
		{
			case "Consume1":
				Debug.Log("Consume1");
				// PlayerPrefs is read and written directly here, so the static Boost.boostValue is
				// not changed.
				PlayerPrefs.SetInt("BoostValue", (PlayerPrefs.GetInt("BoostValue") + 500));
				break;
				
			case "Consume2":
				Debug.Log("Consume2");
				PlayerPrefs.SetInt("BoostValue", (PlayerPrefs.GetInt("BoostValue") + 6000));
				break;
				
			case "Consume3":
				Debug.Log("Consume3");
				PlayerPrefs.SetInt("BoostValue", (PlayerPrefs.GetInt("BoostValue") + 199000));
				break;
		}
	}
	
	void Update()
	{
		currentFuel.text = "Current Fuel: " + PlayerPrefs.GetInt("BoostValue").ToString();
	}
}
