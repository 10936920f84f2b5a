/*
 * Handles the car's trigger contacts. An arrow is destroyed and adds boost, a checkpoint and
 * particles; a cone adds a penalty and spawns a penalty label whose lifetime AnimFinished times; a
 * tire only plays a sound. Audio sources are found by tag at Start.
 */
using UnityEngine;

public class Collect : MonoBehaviour {
	
    public ParticleSystem collectParticles;
	
	public static int checkpoint;
    public GameObject penaltyText;
	public AudioSource collect;
	public AudioSource cone;
	public AudioSource tyre;
	public AudioSource otherImpact;
	
	private Vector3 penaltyLoc;
	
	public GameObject boostAddText;
	private Vector3 boostAddLoc;
	
	void Start(){
		collect = GameObject.FindWithTag("AudioCollect").GetComponent<AudioSource>();
		cone = GameObject.FindWithTag("AudioCone").GetComponent<AudioSource>();
		tyre = GameObject.FindWithTag("AudioTyre").GetComponent<AudioSource>();
		checkpoint = 0;
        
        penaltyLoc = new Vector3(0.65F,0.98F,0F);
        
		boostAddLoc = new Vector3(0.57F,0.055F,3F);
	}
		
	void Update(){}
	
	void OnTriggerEnter(Collider other) {
        if (other.tag == "Arrow") {			
			Destroy(other.gameObject);
			Instantiate(boostAddText,boostAddLoc,Quaternion.identity);
			
			collect.audio.Play();        
			// With addBoostFactor at 1, each arrow raises the count that Boost displays by one.
			Boost.boostValue += Boost.addBoostFactor;
			Debug.Log("Hit");
			Instantiate(collectParticles, other.transform.position, Quaternion.identity);
			checkpoint = checkpoint + 1;
        }
		else if (other.tag == "Cone") {
			Debug.Log("HitCone");		
			GameController.nPenalty = GameController.nPenalty + 1;
			
			cone.audio.Play();
			Instantiate(penaltyText,penaltyLoc,Quaternion.identity);
			// Restarts AnimFinished's shared timer, so the 0.3-second label lifetime counts from
			// the latest cone hit.
			AnimFinished.startTimePenalty = Time.time;
        }
		else if (other.tag == "Tire") {
			tyre.audio.Play();
		}
    }
}
