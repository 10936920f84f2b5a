/*
 * Drives a menu screen. On start it sets nine static level prices, writes them into labels, and
 * hides the price label and cash icon of each level whose "LevelNUnlocked" preference is 1. It
 * also loads the boost value from PlayerPrefs and finds the eight wheel objects by tag. Each frame
 * it shows the boost value, quits on Escape, and shows either car 1 or car 2 with its own four
 * wheels, following the "CarSelect" preference. Update relies on the wheel references that Start
 * fills in, so every wheel tag must exist in the scene.
 */
using UnityEngine;

public class MenuController : MonoBehaviour {
    public UILabel cost2;
    public UILabel cost3;
    public UILabel cost4;
    public UILabel cost5;
    public UILabel cost6;
    public UILabel cost7;
    public UILabel cost8;
    public UILabel cost9;
    public UILabel cost10;
    public UISprite cash2;
    public UISprite cash3;
    public UISprite cash4;
    public UISprite cash5;
    public UISprite cash6;
    public UISprite cash7;
    public UISprite cash8;
    public UISprite cash9;
    public UISprite cash10;
    /// <summary>
    /// Static, so the prices set in Start are shared across instances and read through the class
    /// name. They stay zero until a Start has run.
    /// </summary>
    public static int costVal2;
    public static int costVal3;
    public static int costVal4;
    public static int costVal5;
    public static int costVal6;
    public static int costVal7;
    public static int costVal8;
    public static int costVal9;
    public static int costVal10;

    public GameObject car1;
    public GameObject car1WheelA;
    public GameObject car1WheelB;
    public GameObject car1WheelC;
    public GameObject car1WheelD;
    public GameObject car2WheelA;
    public GameObject car2WheelB;
    public GameObject car2WheelC;
    public GameObject car2WheelD;
    public UILabel scoreCount;
    public GameObject car2;

    public GameObject padlock;

    public int adInt = 0;
    void Start(){
    
    costVal2 = 100;
    costVal3 = 200;
    costVal4 = 400;
    costVal5 = 600;
    costVal6 = 1000;
    costVal7 = 1200;
    costVal8 = 1500;
    costVal9 = 2000;
    costVal10 = 4000;
    this.cost2.text = MenuController.costVal2.ToString();
    this.cost3.text = MenuController.costVal3.ToString();
    this.cost4.text = MenuController.costVal4.ToString();
    this.cost5.text = MenuController.costVal5.ToString();
    this.cost6.text = MenuController.costVal6.ToString();
    this.cost7.text = MenuController.costVal7.ToString();
    this.cost8.text = MenuController.costVal8.ToString();
    this.cost9.text = MenuController.costVal9.ToString();
    this.cost10.text = MenuController.costVal10.ToString();
        // GetInt returns 0 for a missing key, so a level counts as locked until its key holds
        // exactly 1. A stored 2, for example, still shows the price.
        if (PlayerPrefs.GetInt("Level2Unlocked") == 1) {
            this.cost2.active = false;
            this.cash2.active = false;
        }
        if (PlayerPrefs.GetInt("Level3Unlocked") == 1) {
            this.cost3.active = false;
            this.cash3.active = false;
        }
        if (PlayerPrefs.GetInt("Level4Unlocked") == 1) {
            this.cost4.active = false;
            this.cash4.active = false;
        }
        if (PlayerPrefs.GetInt("Level5Unlocked") == 1) {
            this.cost5.active = false;
           this.cash5.active = false;
        }
        if (PlayerPrefs.GetInt("Level6Unlocked") == 1) {
            this.cost6.active = false;
            this.cash6.active = false;
        }
        if (PlayerPrefs.GetInt("Level7Unlocked") == 1) {
            this.cost7.active = false;
            this.cash7.active = false;
        }
        if (PlayerPrefs.GetInt("Level8Unlocked") == 1) {
            this.cost8.active = false;
            this.cash8.active = false;
        }
        if (PlayerPrefs.GetInt("Level9Unlocked") == 1) {
            this.cost9.active = false;
            this.cash9.active = false;
        }
        if (PlayerPrefs.GetInt("Level10Unlocked") == 1) {
            this.cost10.active = false;
            this.cash10.active = false;
        }
         // Seeded only when the key is absent, so a saved boost is never reset on later launches.
         if (! PlayerPrefs.HasKey("BoostValue"))
		{
			PlayerPrefs.SetInt("BoostValue", Boost.initialBoost);
		}
    	Boost.boostValue =  PlayerPrefs.GetInt("BoostValue");
    	// Both car objects stay active. Only their renderers are switched, which is why their
    	// wheels, as separate objects, are toggled separately in Update.
    	car1.active = true;
		car2.active = true;
		// These tag lookups overwrite any wheel objects assigned in the Inspector.
		car1WheelA = GameObject.FindWithTag("Car1WheelA");
        car1WheelB = GameObject.FindWithTag("Car1WheelB");
        car1WheelC = GameObject.FindWithTag("Car1WheelC");
        car1WheelD = GameObject.FindWithTag("Car1WheelD");
        car2WheelA = GameObject.FindWithTag("Car2WheelA");
        car2WheelB = GameObject.FindWithTag("Car2WheelB");
        car2WheelC = GameObject.FindWithTag("Car2WheelC");
        car2WheelD = GameObject.FindWithTag("Car2WheelD");
		// A missing "CarSelect" reads as 0, so car 1 is the default. Any value other than 0 or 1
		// leaves both renderers as the scene set them.
		if(PlayerPrefs.GetInt("CarSelect") == 0){
		car1.renderer.enabled = true;
		car2.renderer.enabled = false;
		}
		if(PlayerPrefs.GetInt("CarSelect") == 1){
		car1.renderer.enabled = false;
		car2.renderer.enabled = true;
		}

    }
	void Update(){
	// Refreshed every frame, so changes to Boost.boostValue made elsewhere show without any call
	// into this class.
	scoreCount.text = Boost.boostValue.ToString();
		// this is used to quit the application on the escape key (or the physical back button on android).
		if (Input.GetKeyDown(KeyCode.Escape)) {
             Application.Quit();
            }
    
        // This is the script that handles selection of the car model and also turns the padlock on or off depnding on whether you have purchased the model. also adjusts the wheels to match the car that is active.
		if(PlayerPrefs.GetInt("CarSelect") == 0){
			car1.renderer.enabled = true;
			car2.renderer.enabled = false;
			// Car 1 never shows the padlock. This branch is also the only place the padlock is
			// turned off.
			padlock.active = false;
			car1WheelA.active = true;
	        car1WheelB.active = true;
	        car1WheelC.active = true;
	        car1WheelD.active = true;
	        car2WheelA.active = false;
	        car2WheelB.active = false;
	        car2WheelC.active = false;
	        car2WheelD.active = false;
		}
		if(PlayerPrefs.GetInt("CarSelect") == 1){
			car1.renderer.enabled = false;
			car2.renderer.enabled = true;
			car1WheelA.active = false;
	        car1WheelB.active = false;
	        car1WheelC.active = false;
	        car1WheelD.active = false;
	        car2WheelA.active = true;
	        car2WheelB.active = true;
	        car2WheelC.active = true;
	        car2WheelD.active = true;
			// A missing "Car2Unlock" reads as 0, so car 2 counts as locked until that key is set
			// to something other than 0.
			if(PlayerPrefs.GetInt("Car2Unlock") == 0){
				padlock.active = true;
			}
		}
    }
}
