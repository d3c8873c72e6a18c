using UnityEngine;

public class ExplosionAnimation : MonoBehaviour {
	public double timeLeft = 0.9;
	
	// Update is called once per frame
	void Update () {
		// Removes the effect after about 0.9 s of frame time.
		if (timeLeft <= 0.0) {
			Destroy(gameObject);
		} else {
			timeLeft -= Time.deltaTime;
		}
	}
}
