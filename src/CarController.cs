using UnityEngine;

public class CarController : MonoBehaviour
{
	// The car's speed and torque caps, which Boost raises and cuts.
	public static float maxSpeed;
	public static float maxTorque;
}
