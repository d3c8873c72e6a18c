/*
 * Releasing the sprite jumps the main camera to a fixed position with no easing.
 */
using UnityEngine;

public class RotateToMap : MonoBehaviour 
{

	void OnMouseUp()
	{
		Camera.main.transform.position = new Vector3(24.031f, 0, -10);
	}
}
