/*
 * Conveyor that shifts touching objects along its right axis at directionAndSpeed units per
 * second.
 */
using UnityEngine;

public class LiukuhihnaScript : MonoBehaviour 
{
	public float directionAndSpeed;
	void OnCollisionStay(Collision coll)
	{
		coll.gameObject.transform.position += gameObject.transform.right * directionAndSpeed * Time.deltaTime;
	}
}
