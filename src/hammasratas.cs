/*
 * Spins this object about its z axis at rotationSpeed degrees per second.
 */
using UnityEngine;

public class hammasratas : MonoBehaviour {
	public float rotationSpeed;

	void Update () 
	{
		transform.Rotate(new Vector3(0,0,1) * Time.deltaTime * rotationSpeed );
	}
}
