/*
 * Only the first collision calls RemoveJoint on luukku's LuukkuScripti, because pressed blocks
 * every later call.
 */
using UnityEngine;

public class OpenButton : MonoBehaviour 
{
	public GameObject luukku;
	bool pressed = false;

	void OnCollisionEnter(Collision coll)
	{
		if(!pressed)
		{
			pressed = true;
			luukku.GetComponent<LuukkuScripti>().RemoveJoint();
		}
	}
}
