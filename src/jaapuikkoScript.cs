/*
 * Piece that loses health from collisions and BasicBomb blasts. At 0 health it turns into a
 * falling gravity body, and its next collision spawns the puf effect and destroys it.
 */
using UnityEngine;

public class jaapuikkoScript : MonoBehaviour {

	public Transform puf;
	private Rigidbody puikkoRB;
	public int health = 3;
	private bool kiinni = true;
	
	
	void Start () {
		puikkoRB = this.gameObject.GetComponent<Rigidbody>();
	
	}
	
	public void tiputaPuikko()
	{
		health--;
		if(puikkoRB != null && health<=0)
		{
			puikkoRB.isKinematic = false;
			puikkoRB.useGravity = true;
			kiinni = false;
		}
	}
	
	void OnCollisionEnter(Collision coll)
	{
		if(!kiinni)
		{
			Instantiate(puf, gameObject.transform.position, gameObject.transform.rotation);
			Destroy(gameObject);
		} else
		{
			tiputaPuikko();
		}
	}
}
