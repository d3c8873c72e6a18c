/*
 * Destroys each colliding object not tagged Bomb, leaving bombs to their own collision handling.
 */
using UnityEngine;

public class BorderScript : MonoBehaviour {
	
	void OnCollisionEnter(Collision coll)
	{
		if(!coll.gameObject.CompareTag("Bomb"))
		{
			Destroy (coll.gameObject);
		}
	}	
}
