/*
 * Switches the car between normal and boosted driving when a second finger touches the boost
 * button, by writing speed and torque limits into CarController statics and toggling the trails,
 * the highlight button and the boost sound. The collected boost count is loaded once from
 * PlayerPrefs into a static that Collect increments, and it is shown on the label every frame.
 */
using UnityEngine;

public class Boost : MonoBehaviour {
	
	public GUITexture boostButton;
	public GUITexture boostButton1;
    public GameObject trailL;
	public GameObject trailR;
	public AudioSource audioSpeedBoost;

	public bool boostOnce;
	
	public static float boostValue;
	public UILabel boostValueText;
	
	public static int initialBoost;
	public float reduceBoostFactor;
	public static float addBoostFactor;
	
	void Start (){
		
		initialBoost = 0; 
		reduceBoostFactor = 0f; 
		addBoostFactor = 1f; 
		// Seeds the stored count with zero on first run, so the GetInt below always reads a saved
		// value.
		if (!PlayerPrefs.HasKey ("BoostValue")) {
			PlayerPrefs.SetInt("BoostValue", initialBoost);
		}
			
		boostValue = PlayerPrefs.GetInt ("BoostValue");
		CarController.maxSpeed = 5f;
		trailL = GameObject.FindWithTag ("TrailL");
		trailR = GameObject.FindWithTag ("TrailR");
		boostOnce = true;
		boostButton1.active = false;
		
	}
	
	void Update (){
		
		boostValueText.text = ((int)boostValue).ToString();
		
		// Boost needs two touches: index 1 is treated as the boost finger and index 0 as the other
		// finger.
		if (Input.touchCount > 1) {

			Touch touch = Input.touches[1];
			Touch otherTouch = Input.touches[0];

			// Lifting the first finger while the second is over the button also cancels the boost.
			if (boostButton.HitTest (touch.position) && otherTouch.phase == TouchPhase.Ended) { 	
				
				boostButton1.active = false;
				
				CarController.maxTorque = 15f;
				CarController.maxSpeed = 5f;
				trailL.active = false;
				trailR.active = false;
				audioSpeedBoost.audio.Stop();
				boostOnce = true;
			}

			if (boostButton.HitTest (touch.position)) {
				
				if (touch.phase == TouchPhase.Began) {
					
					boostButton1.active = true;
					CarController.maxSpeed = 25f;
					CarController.maxTorque = 50f;
					trailL.active = true;
					trailR.active = true;
					// boostOnce stops the sound restarting while boosted; every release path sets
					// it back to true.
					if(boostOnce)
					{
						audioSpeedBoost.audio.Play();
						boostOnce = false;
						
					}
				}
				
				if (touch.phase == TouchPhase.Ended) {
					
					boostButton1.active = false;
					
					CarController.maxTorque = 15f;
					CarController.maxSpeed = 5f;
					trailL.active = false;
					trailR.active = false;
					audioSpeedBoost.audio.Stop();
					boostOnce = true;
					
				}
			}
		}			
	}
    
}
