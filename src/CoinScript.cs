/*
 * Pickup that, on its first trigger contact, adds barrelValue and a barrel to the PauseGame on the
 * pauseButton object and destroys itself.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour {
	public int barrelValue;
	private GameObject scoreObject;
	
	private bool firstHit;
	
	void Start()
	{
		scoreObject = GameObject.FindWithTag("pauseButton");		
	}
	void OnTriggerEnter()
	{
		if(!firstHit)
		{
			firstHit = true;
			scoreObject.GetComponent<PauseGame>().addScore(barrelValue);
			scoreObject.GetComponent<PauseGame>().gotBarrel();
			Destroy (gameObject);
		}
	}
}
