using UnityEngine;

public class AnimFinished : MonoBehaviour {
	
	public static float startTimePenalty;
	public float openTime;
	
	// Use this for initialization
	void Start () {
		openTime = 0.0f;
		startTimePenalty = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// The start time is static and shared. Each cone hit resets it, which extends every live
		// notice.
		openTime = (Time.time - startTimePenalty);
		Debug.Log (openTime);
        if (openTime >= 0.3)
        {
            Destroy (gameObject);
        }
	}
}
