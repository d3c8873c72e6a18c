/*
 * Explosive box that blasts on any collision: ExBox objects within radius lose 4 health, nearby
 * Rigidbodies except Coins are pushed outward, and then the explo effect spawns and the box is
 * destroyed.
 */
using UnityEngine;

public class DynyBoxScript : MonoBehaviour {
	
	public float radius;
	public float power;
	public Vector3 explosionPos;
	public Transform explo;
	
	void OnCollisionEnter(Collision coll)
	{
		detonate();
	}
	
	void detonate()
	{
		Vector3 explosionPos = transform.position;
		Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
		foreach (Collider hit in colliders) {
			if(hit.gameObject.tag == "ExBox")
			{
				hit.gameObject.GetComponent<ExplodingBoxScript>().blastHit(4);
			}
			if(hit&&hit.GetComponent<Rigidbody>() && hit.gameObject.tag != "Coin")
				hit.GetComponent<Rigidbody>().AddExplosionForce(power, explosionPos, radius, 3);
		}
		
		Instantiate (explo, gameObject.transform.position, gameObject.transform.rotation);
		Destroy (gameObject);
	}
}
