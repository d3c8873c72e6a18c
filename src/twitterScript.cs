/*
 * Opens a fixed web page when a mouse click is released on this object.
 */
using UnityEngine;

public class twitterScript : MonoBehaviour {

	void OnMouseUp () {
		Application.OpenURL("https://twitter.com/halakomobile");
	}
}
