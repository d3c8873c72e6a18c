/*
 * Builds a paged level-select grid. Grid-tagged children are named slots, and UpdateLevelList
 * destroys the LevelBtn children and instantiates a StartGame button on each slot that matches a
 * level of the current page. Pages hold 12 levels, and ChangePage steps between them and rebuilds.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelSelectGrid : MonoBehaviour {
	public bool winterLevels;
	public int startIndx = 1;
	public int endIndx;
	public int page;
	
	public GameObject levelButton;
	private List<GameObject> gridList;
	
	private int levelCount;
	private bool firstStart = true;
	
	void Start() 
	{
		if(winterLevels)
		{
			// Winter grids cap at 10 levels, and otherwise endIndx is the level count.
			levelCount = 10;
		} else
		{
			levelCount = endIndx;
		}
		
		gridList = new List<GameObject> ();
		Transform[] grids = this.gameObject.GetComponentsInChildren<Transform> ();
		if (grids != null) {
			for (int i=0; i<grids.Length; i++) {
				if (grids [i].gameObject.CompareTag ("Grid")) {
					gridList.Add (grids [i].gameObject);
				}
			}
			UpdateLevelList ();
		}			
	}
	
	void Update()
	{
		if(firstStart)
		{
			firstStart = false;
			UpdateLevelList();
		}
	}
	
	public void UpdateLevelList()
	{
		List<GameObject> delList = new List<GameObject>();
		
		foreach(Transform t in gameObject.transform)
		{
			if(t.CompareTag("LevelBtn"))
			{
				delList.Add(t.gameObject);
			}
		}
		if(delList!=null)
		{
			for(int i = 0;i<delList.Count;i++)
			{
				Destroy(delList[i]);
			}
		}
		for(int i = startIndx; i<=endIndx;i++)
		{
			for(int j = 0;j < gridList.Count;j++)
			{
				if(winterLevels)
				{
					// Winter indices sit 40 above the slot names: on page 0, i = 41 fills slot
					// Level1 and needs 1 <= 10.
					if(gridList[j].name == "Level"+(i-40).ToString() &&((i-40) + (page*12)) <= levelCount)
					{
						GameObject lButton = Instantiate(levelButton, gridList[j].transform.position, gridList[j].transform.rotation);
						
						lButton.GetComponent<StartGame>().level = i+(page*12);	
						lButton.GetComponent<StartGame>().levelName = "Lock" + (i+(page*12)).ToString();
						lButton.transform.parent = gameObject.transform;
					}
				} else{
					
					// On page 1, i = 3 fills slot Level3 with level 15 and key Lock15, shown only
					// if 15 <= levelCount.
					if(gridList[j].name == "Level"+i.ToString() &&(i + (page*12)) <= levelCount)
					{
						GameObject lButton = Instantiate(levelButton, gridList[j].transform.position, gridList[j].transform.rotation);
						
						lButton.GetComponent<StartGame>().level = i+(page*12);	
						lButton.GetComponent<StartGame>().levelName = "Lock" + (i+(page*12)).ToString();
						lButton.transform.parent = gameObject.transform;
					}
				}
			}
		}
	}
	
	public void ChangePage(int direction)
	{
		if(direction == 1)
		{
			// With levelCount 30, page 0 gives check 12 and 29 > 12 allows page 1, and page 1
			// gives 24, which still allows page 2.
			int check =12 + (page*12);
			if(levelCount-1 > check)
			{
				page++;
				UpdateLevelList();			
			}

		}
		if(direction == 0)
		{
			if(page>0)
			{
				page--;
				UpdateLevelList();			
			}

		}
	}
}
