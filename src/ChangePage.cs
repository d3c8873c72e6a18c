/*
 * Page arrow for a level grid that greys its sprite while pressed and on release calls ChangePage
 * on the parent's LevelSelectGrid, with 1 for a NextPage tag or 0 for PreviousPage.
 */
using UnityEngine;

public class ChangePage : MonoBehaviour {
	public GameObject motherObject;

	void OnMouseUp()
	{
		motherObject = this.gameObject.transform.parent.gameObject;
		if(motherObject!= null)
		{
			if(this.gameObject.CompareTag("NextPage"))
			{
				motherObject.GetComponent<LevelSelectGrid>().ChangePage(1);
			}
			if(this.gameObject.CompareTag("PreviousPage"))
			{
				motherObject.GetComponent<LevelSelectGrid>().ChangePage(0);
			}
		}
		gameObject.GetComponentInChildren<SpriteRenderer>().color = Color.white;
	}
	
	void OnMouseDown()
	{
		gameObject.GetComponentInChildren<SpriteRenderer>().color = Color.grey;
	}
}
