/*
 * Runs a bomb that arms on its first collision with anything other than a Border, then detonates
 * after time seconds. The blast pushes nearby rigidbodies and notifies tagged objects inside its
 * sphere. A first impact or a border loss asks the newBomb component on the object tagged SpwnCM
 * for a replacement, which Start must find first.
 */
using UnityEngine;

public class TimeBomb : MonoBehaviour {
	private Vector3 explosionPos;
	private Collider[] colliders;
	public float radius = 5.0F;
	public float power = 200.0F;
	public Transform explo;
	public GameObject spawnObject;
	public string objectName = string.Empty;
	public bool firstHit = false;
	public float time;
	public float timer;

	Animator animatorComponent;

	// Use this for initialization
	void Start () {
		spawnObject = GameObject.FindWithTag ("SpwnCM");
		animatorComponent = gameObject.GetComponentInChildren<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (firstHit == true) {
						// Counting starts only after the first hit. With time at 0, the bomb
						// detonates on the next frame.
						if (timer >= time) {
								detonate ();
						} else {
								timer += Time.deltaTime;
						}
				}
	}

	void OnCollisionEnter(Collision coll){


		// Hitting a Border removes the bomb without exploding and, unless its first impact already
		// did, asks newBomb for a replacement.
		if (coll.gameObject.CompareTag ("Border")) {
			if (firstHit == false)
				spawnObject.GetComponent<newBomb>().SpawnNewBomb();
			Destroy(gameObject);
				}
		else{
			if (firstHit == false) {
				animatorComponent.SetTrigger("bum");
				spawnObject.GetComponent<newBomb> ().SpawnNewBomb ();
			}
				// This is set after the check, so later collisions neither retrigger the animation
				// nor request more bombs.
				firstHit = true;
		}
	}

	public void detonate(){ 
		 explosionPos = transform.position;
		colliders = Physics.OverlapSphere (explosionPos, radius);
		foreach (Collider hit in colliders)
		{
			// Coin and Lautta objects get no push but still go through the tag checks below.
			if (hit && hit.GetComponent<Rigidbody> () && !hit.gameObject.tag.Equals ("Coin") && ! hit.gameObject.tag.Equals("Lautta")) {
				hit.GetComponent<Rigidbody> ().AddExplosionForce (power, explosionPos, radius, 3.0F);
				}
			if(hit.gameObject.CompareTag("ExBox")){
				hit.gameObject.GetComponent<ExplodingBoxScript>().blastHit(2);
			}
			if(hit.gameObject.CompareTag("Wheel")){
			 	hit.gameObject.GetComponent<RotatingWheel>().ChangeRotationDirection();
			 }
			if(hit.gameObject.CompareTag("Jaapuikko")){
				hit.gameObject.GetComponent<jaapuikkoScript>().tiputaPuikko();
			}
		}
		Instantiate (explo, gameObject.transform.position, gameObject.transform.rotation);
		Destroy (this.gameObject);
		}
	/// <summary>
	/// Shows the explosion effect without applying any force, and sets the spawner's amount to 0.
	/// </summary>
	public void GameEnded(){
		Instantiate (explo, gameObject.transform.position, gameObject.transform.rotation);
		spawnObject.GetComponent<newBomb> ().amount = 0;
		Destroy (this.gameObject);
	}
}
