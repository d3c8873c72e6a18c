/*
 * Each collision takes one health from a non-solid object, stopping at 0. At 0, Update adds 100
 * score through the PauseGame on the object tagged pauseButton, spawns puf and destroys this
 * object.
 */
using UnityEngine;

public class ObjectHit : MonoBehaviour 
{
	public bool solid;
	public int health= 5;
	private GameObject target;
	private GameObject scoreObject;
	public Transform puf;

	void Start () 
	{
		scoreObject = GameObject.FindWithTag("pauseButton");
	}
	
	void OnCollisionEnter (Collision coll)
	{
		if(health>0 && !solid)
		{
			health--;
		}



	}

	void Update()
	{
		if(health==0 && !solid)
		{
			scoreObject.GetComponent<PauseGame>().addScore(100);
			Instantiate(puf,gameObject.transform.position,gameObject.transform.rotation);
			Destroy(gameObject);
		}
	}

}
