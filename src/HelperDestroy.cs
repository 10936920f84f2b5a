/*
 * Keeps its GameObject for five seconds of level 1. In any other level it removes the object as
 * soon as it starts.
 */
using UnityEngine;

public class HelperDestroy : MonoBehaviour
{
	public float startTime;
	public float inGameTime;
	
	void Start()
	{
		if (GameController.Level1Active == false)
		{
			Destroy(this.gameObject);
		}
		
		startTime = Time.time;
	}
	
	void Update ()
	{
		inGameTime = Time.time - startTime;
		
		if (inGameTime >= 5)
		{
			Destroy(this.gameObject);
		}
	}
}
