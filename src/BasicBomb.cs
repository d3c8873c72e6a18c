/*
 * Bomb that blasts on first contact with anything but a Trampoliini or the Border, pushing nearby
 * bodies and triggering tagged ones, then requests the next bomb from its spawner and destroys
 * itself.
 */
using UnityEngine;

public class BasicBomb : MonoBehaviour {
	public float radius = 5f;
	public float power = 200f;
	public string objectName = string.Empty;
	public Vector3 explosionPos;
	public Transform explo;
	public GameObject spawnObject;
	public bool firstHit;
	// Use this for initialization
	void Start () {
		// objectName picks which tagged spawner this bomb reports to, and other names leave
		// spawnObject as set in the Inspector.
		if (objectName == "Dyny") {
						spawnObject = GameObject.FindWithTag ("SpwnDyny");		
				}
		if (objectName == "CEEMAN") {
			spawnObject = GameObject.FindWithTag ("SpwnCM");		
		}
		if (objectName == "Bomb") {
			spawnObject = GameObject.FindWithTag ("SpwnBomb");		
		}
	}
	
	void  OnCollisionEnter(Collision coll)
	{
		// Falling onto the Border skips the blast but still requests the next bomb.
		if(coll.gameObject.tag == "Border")
		{
			spawnObject.GetComponent<newBomb>().SpawnNewBomb();
			Destroy(gameObject);
		} else if(coll.gameObject.tag != "Trampoliini" && !firstHit)
		{
		detonate ();
		}
	}
	
	
	
	void detonate()
	{
		firstHit = true;
		explosionPos = transform.position;
		Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
		
		for (int i=0; i<colliders.Length; i++) {
			
			// Coins and Lautta are not pushed, and upwardsModifier 3 adds lift to the push.
			if(colliders[i]&&colliders[i].GetComponent<Rigidbody>()&&!colliders[i].gameObject.CompareTag("Coin") && !colliders[i].gameObject.CompareTag("Lautta"))
			{
				colliders[i].GetComponent<Rigidbody>().AddExplosionForce(power, explosionPos, radius, 3);					
			}
			// Tagged objects react even without a Rigidbody: ExBox loses 2 health, wheels reverse
			// and Jaapuikko takes a hit.
			if(colliders[i].gameObject.CompareTag("ExBox"))
			{
				colliders[i].gameObject.GetComponent<ExplodingBoxScript>().blastHit(2);
			}
			if(colliders[i].gameObject.CompareTag("Wheel"))
			{
				colliders[i].gameObject.GetComponent<RotatingWheel>().ChangeRotationDirection();
			}
			if(colliders[i].gameObject.CompareTag("Jaapuikko"))
			{
				colliders[i].gameObject.GetComponent<jaapuikkoScript>().tiputaPuikko();
			}
			
		}
		spawnObject.GetComponent<newBomb>().SpawnNewBomb();
		Instantiate (explo, gameObject.transform.position, gameObject.transform.rotation);
		Destroy(gameObject);
	}
	
	public void GameEnded()
	{
		Instantiate (explo, gameObject.transform.position, gameObject.transform.rotation);
		// With amount at 0 the spawner reports bombsOut on its next SpawnNewBomb instead of
		// spawning.
		spawnObject.GetComponent<newBomb>().amount = 0;
		Destroy(gameObject);
	}
	
}
