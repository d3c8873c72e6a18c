/*
 * Spawner that hands out amount - 1 bombs: Start spawns the first and each SpawnNewBomb call
 * spawns another, so amount 5 gives 4 bombs before the call that reports bombsOut with bombNmbr to
 * PauseGame. OnGUI shows the remaining count while the game runs.
 */
using UnityEngine;

public class newBomb : MonoBehaviour {

	public Transform spwnPoint;
	public Transform Bomb;
	public Vector3 position;
	public int bombNmbr;
	public GUISkin guiFont;
	public int amount = 5;
	private GameObject pauseObject;
	
	// Use this for initialization
	void Start () {
		pauseObject = GameObject.FindWithTag("pauseButton");
		SpawnNewBomb ();
	}
	
	public void SpawnNewBomb()
	{
		if(amount > 0)
		{
			amount--;
			if(amount > 0)
			{
				// transform.position is read as viewport coordinates, and the bomb appears 3 units
				// below that point on z = 0.
				position = Camera.main.ViewportToWorldPoint(gameObject.transform.position);
				position.z = 0;
				position.y = position.y-3;
				Instantiate (Bomb, position, gameObject.transform.rotation);
			} else
			{
				pauseObject.GetComponent<PauseGame>().bombsOut(bombNmbr);
			}
		} else
		{
			pauseObject.GetComponent<PauseGame>().bombsOut(bombNmbr);
		}
	}
	
	void OnGUI()
	{
		GUI.skin = guiFont;
		if(!pauseObject.GetComponent<PauseGame>().IsEnded() && amount > 0)
		{
			GUI.contentColor = Color.black;
			GUI.Label(new Rect(Camera.main.WorldToScreenPoint (position).x, Screen.height * 0.01f, Screen.height * 0.1f, Screen.height * 0.1f), amount.ToString());
		}
	}
	
	public int returnAmount()
	{
		return amount;
	}
}
