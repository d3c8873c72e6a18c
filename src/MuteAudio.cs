/*
 * Sound toggle that shows the saved "sound" value (1 on, 2 muted) as its sprite and greys while
 * pressed. On release it flips AudioListener.pause, saves the new value and swaps the sprite.
 */
using UnityEngine;

public class MuteAudio : MonoBehaviour {

	public Sprite mutedButton;
	public Sprite unMutedButton;
	
	void Start()
	{
		int soundInt = PlayerPrefs.GetInt ("sound");
		if(soundInt == 1)
		{
			GetComponentInChildren<SpriteRenderer>().sprite = unMutedButton;
		} else if(soundInt == 2)
		{
			GetComponentInChildren<SpriteRenderer>().sprite = mutedButton;
		}
	}
	
	void OnMouseUp()
	{
		// The live pause state, not the saved value, picks the toggle direction.
		if(AudioListener.pause)
		{
			AudioListener.pause = false;
			PlayerPrefs.SetInt("sound", 1);
			PlayerPrefs.Save();
			GetComponentInChildren<SpriteRenderer>().sprite = unMutedButton;
		} else
		{
			AudioListener.pause = true;
			PlayerPrefs.SetInt("sound", 2);
			PlayerPrefs.Save ();
			GetComponentInChildren<SpriteRenderer>().sprite = mutedButton;
		}
		gameObject.GetComponentInChildren<SpriteRenderer>().color = Color.white;
	}
	
	void OnMouseDown()
	{
		gameObject.GetComponentInChildren<SpriteRenderer>().color = Color.grey;
	}

}
