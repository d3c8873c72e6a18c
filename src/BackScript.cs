/*
 * Back button that greys its sprite while pressed and on release eases the main camera to (0, 0,
 * -10), then saves cameraState 0.
 */
using UnityEngine;
using System.Collections;

public class BackScript : MonoBehaviour {
	public Vector3 startPosition;
	public float time;
	
	void OnMouseUp()
	{
		StartCoroutine (MoveToPosition ());
		gameObject.GetComponentInChildren<SpriteRenderer>().color = Color.white;
	}
	
	void OnMouseDown()
	{
		gameObject.GetComponentInChildren<SpriteRenderer>().color = Color.grey;
	}
	
	private IEnumerator MoveToPosition()
	{
		
		float t = 0f;
		// Lerp from the current position eases the move, and past t = 1 it just holds the target.
		while (t < 1.5) {
			Camera.main.transform.position = Vector3.Lerp (Camera.main.transform.position, new Vector3 (0, 0, -10), t);
			t += Time.deltaTime * time;
			yield return new WaitForEndOfFrame();
		}
		PlayerPrefs.SetInt ("cameraState", 0);
		PlayerPrefs.Save ();
		
	}
}
