using UnityEngine;

/*
this spins the warehouse.
*/
public class WarehouseLazySusan : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// This turns 15 degrees per second around Y, so a full turn takes 24 seconds.
		transform.Rotate(0f, 15*Time.deltaTime, 0f);
	}
}
