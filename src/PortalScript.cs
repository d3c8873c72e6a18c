/*
 * Anything entering the trigger is moved to orangePortalPosition. When none is assigned, Start
 * falls back to the object tagged OrangePortal.
 */
using UnityEngine;

public class PortalScript : MonoBehaviour 
{
	public Transform orangePortalPosition;
	void Start()
	{
		if(orangePortalPosition == null)
		{
			orangePortalPosition = GameObject.FindGameObjectWithTag ("OrangePortal").transform;
		}
	}

	void OnTriggerEnter(Collider coll)
	{
		// A collider on a child moves its direct parent, so the object travels with it.
		if(coll.gameObject.transform.parent != null)
		{
			coll.gameObject.transform.parent.position = orangePortalPosition.position;
		}
		else
		{
			coll.gameObject.transform.position = orangePortalPosition.position;
		}

	}
}
