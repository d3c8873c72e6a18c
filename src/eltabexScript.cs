/*
 * Opens an external web page in the default browser on release.
 */
using UnityEngine;

public class eltabexScript : MonoBehaviour {
	
	void OnMouseUp()
	{
		Application.OpenURL("http://www.eltabex.com");
	}
}
