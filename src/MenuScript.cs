/*
 * Menu button whose GUITexture tints green while pressed and loads build scene 1 on release.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour
{
	
	private Color normalColor=Color.white;
	private Color pressedColor=Color.green;
	
	
	
	void OnMouseUp()
	{
		GetComponent<GUITexture>().color=normalColor;
		UnityEngine.SceneManagement.SceneManager.LoadScene(1);
	}
	
	void OnMouseDown()
	{
		GetComponent<GUITexture>().color=pressedColor;
	}
	
}
