/*
 * RemoveJoint destroys each FixedJoint on this object and its children, releasing whatever they
 * held.
 */
using UnityEngine;

public class LuukkuScripti : MonoBehaviour {
	
	public void RemoveJoint()
	{
		FixedJoint[] joints = gameObject.GetComponentsInChildren<FixedJoint>();
		
		for (var i=0; i<joints.Length; i++)
		{
			Destroy(joints[i]);
		}
	}
}
