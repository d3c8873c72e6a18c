/*
 * Spins the object about z at rotationSpeed degrees per second. A Bomb-tagged hit or
 * ChangeRotationDirection flips the sign, which reverses the spin.
 */
using UnityEngine;

public class RotatingWheel : MonoBehaviour 
{
	public float rotationSpeed;
	void Update () 
	{
		transform.Rotate(new Vector3(0,0,1) * Time.deltaTime * rotationSpeed);
	}

	void OnCollisionEnter(Collision coll)
	{
		if(coll.gameObject.CompareTag("Bomb"))
		{
			rotationSpeed = rotationSpeed * -1;
		}
	}
	public void ChangeRotationDirection()
	{
		rotationSpeed = rotationSpeed * -1;
	}
}
