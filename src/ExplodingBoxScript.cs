/*
 * Breakable box held by FixedJoints. blastHit lowers health, and once health reaches 0 the next
 * Update removes every FixedJoint in its children and awards 100 points through PauseGame.
 */
using UnityEngine;

public class ExplodingBoxScript : MonoBehaviour {
	
	public int health = 3;
	private int health2 = 2;
	private GameObject target;
	private bool isOn;
	private GameObject scoreObject;
	private bool crashed = false;
	// Use this for initialization
	void Start () {
		scoreObject = GameObject.FindWithTag("pauseButton");
	}
	
	void OnCollisionEnter(Collision coll) {
		
		if(isOn && health > 0)
		{
			health--;
		}
		if(crashed && health2 > 0)
		{
			health2--;
		}
	}
	
	void Update()
	{
		// crashed limits this to a single run while health keeps falling below 0.
		if(!crashed && health <= 0)
		{
			FixedJoint[] joints = gameObject.GetComponentsInChildren<FixedJoint>();
			
			for (var i=0; i<joints.Length; i++)
			{
				Destroy(joints[i]);
			}
			scoreObject.GetComponent<PauseGame>().addScore(100);
			crashed = true;
		}
	}
	
	public void blastHit(int amount)
	{
		health -= amount;
	}
}
