/*
 * Loads the Main scene as soon as this object starts.
 */
using UnityEngine;

public class LoadingRedirect : MonoBehaviour
{
	void Start()
	{	
		Application.LoadLevel("Main");
	}
	
	void Update()
	{
	}
}
