/*
 * Pressing the sprite greys it. Releasing it restores white and eases the main camera toward
 * endPos, then saves cameraState in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class NewLevelsButton : MonoBehaviour 
{
	public Vector3 endPos;
	public float time;
	public int cameraState = 3;
	void OnMouseUp()
	{
		GetComponentInChildren<SpriteRenderer>().color = Color.white;
		StartCoroutine (MoveToPosition ());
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
			// Lerp starts from the current position, so each frame covers fraction t of the
			// remaining gap. t is clamped at 1, so the camera sits on endPos well before t reaches
			// 1.5.
			Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, endPos, t);
			t += Time.deltaTime*time;
			yield return new WaitForEndOfFrame();
		}
		PlayerPrefs.SetInt("cameraState", cameraState);
		PlayerPrefs.Save();
	}
}
