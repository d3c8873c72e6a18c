/*
 * Pressing the sprite greys it. Releasing it restores white and eases the main camera toward (26,
 * 0, -10), then saves cameraState 2.
 */
using UnityEngine;
using System.Collections;

public class PlayScript : MonoBehaviour 
{
	public float time;
	void OnMouseUp()
	{
		StartCoroutine (MoveToPosition ());
		GetComponentInChildren<SpriteRenderer>().color = Color.white;
	}

	void OnMouseDown()
	{
		GetComponentInChildren<SpriteRenderer>().color = Color.grey;
	}


	IEnumerator MoveToPosition()
	{
		float t = 0f;
		while(t<1.5)
		{
			// Lerp clamps t at 1, so from t=1 the camera is on target. The loop still runs until t
			// reaches 1.5, about 1.5/time seconds.
			Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(26, 0, -10), t);
			t += Time.deltaTime*time;
			yield return new WaitForEndOfFrame();
		}
		PlayerPrefs.SetInt("cameraState", 2);
		PlayerPrefs.Save();
	}
}
