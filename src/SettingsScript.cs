/*
 * Pressing the sprite greys it. Releasing it restores white and eases the main camera toward (-26,
 * 0, -10). Unlike the other camera buttons, nothing is saved afterwards.
 */
using UnityEngine;
using System.Collections;

public class SettingsScript : MonoBehaviour 
{
	public float time;
	void OnMouseUp()
	{
		StartCoroutine(MoveToPosition ());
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
			// Each frame covers fraction t of the remaining distance. Because Lerp clamps t at 1,
			// the target is reached before the loop ends at 1.5.
			Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(-26, 0, -10), t);
			t += Time.deltaTime*time;
			yield return new WaitForEndOfFrame();
		}
	}
}
