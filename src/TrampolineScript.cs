/*
 * Bounces any rigidbody that enters the trigger, using rockBounce for Rock-tagged objects and
 * bounceForce for everything else.
 */
using UnityEngine;

public class TrampolineScript : MonoBehaviour {
	public int bounceForce;
	public int rockBounce;
	int bForce;
	void OnTriggerEnter(Collider other){
		if(other.GetComponent<Rigidbody>()){
			if(other.CompareTag("Rock")){
				bForce = rockBounce;
			}
			else{
				bForce = bounceForce;
			}
			Rigidbody rb = other.GetComponent<Rigidbody>();
			// Clearing world-space Y velocity first makes the bounce ignore fall speed.
			rb.velocity = new Vector3(rb.velocity.x, 0, rb.velocity.z);
			rb.AddForce(gameObject.transform.up * bForce, ForceMode.Impulse);
		}
		
	}
}
