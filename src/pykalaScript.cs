/*
 * Moves the object along world x by nopeus units per second.
 */
using UnityEngine;

public class pykalaScript : MonoBehaviour 
{
	public float nopeus;

	void Update () 
	{
		transform.position += new Vector3(1,0,0) * Time.deltaTime * nopeus;
	}
}
