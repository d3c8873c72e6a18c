/*
 * A level tile in the menu. Start reads its lock state from the PlayerPrefs key levelName and
 * hides Lock-tagged children when it is unlocked. It also writes the level number into its
 * TextMesh and shows the stored medal barrel. Releasing an unlocked tile sets loading. OnGUI then
 * draws LOADING... and, once, requests an ad through AScriptToCompile before loading scene level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class StartGame : MonoBehaviour 
{
	public string levelName = string.Empty;
	public int level;

	public Sprite bronzeBarrel;
	public Sprite silverBarrel;
	public Sprite goldBarrel;
	public GUISkin guiFont;
	private bool loading;
	private bool started;
	private int isLocked;

	void Start()
	{
		// Only the stored value 1 hides the lock. 0 and any other value keep it shown, except for
		// levels 1 and 41.
		isLocked = PlayerPrefs.GetInt(levelName);
		if(isLocked!=0 && level != 1 && level != 41)
		{
			if(isLocked == 1)
			{
				for(int i = 0; i<transform.childCount;i++)
				{
					if (transform.GetChild (i).CompareTag ("Lock")) 
					{
						transform.GetChild (i).gameObject.SetActive (false);
					}
				}
			}
		}
		else if(level == 1 || level == 41)
		{
			// Levels 1 and 41 are always playable whatever is stored, so isLocked is set to 1 for
			// OnMouseUp.
			isLocked = 1;
			for(int i = 0; i<transform.childCount;i++)
			{
				if(transform.GetChild(i).CompareTag("Lock"))
				{
					transform.GetChild(i).gameObject.SetActive(false);
				}
			}
		}

		TextMesh t = gameObject.GetComponentInChildren<TextMesh>();
		if(t!=null)
		{
			t.text = level.ToString();
		}
		// Stored medal 3, 2 or 1 picks the gold, silver or bronze sprite. If several children are
		// tagged LevelBarrel, the last one is used.
		int s = PlayerPrefs.GetInt("Medals"+level.ToString());
		if(s>0)
		{
			GameObject go = null;
			for(int i= 0; i<transform.childCount;i++)
			{
				if(transform.GetChild(i).CompareTag("LevelBarrel"))
				{
					go = transform.GetChild(i).gameObject;
				}
			}
			if(s==3)
			{
				go.GetComponent<SpriteRenderer>().sprite = goldBarrel;
			}
			if(s==2)
			{
				go.GetComponent<SpriteRenderer>().sprite = silverBarrel;
			}
			if(s==1)
			{
				go.GetComponent<SpriteRenderer>().sprite = bronzeBarrel;
			}

		}
	}

	void OnMouseUp()
	{
		// Only an unlocked tile starts loading; a locked tile just restores its colour.
		if(isLocked!=0 && isLocked==1)
		{
			Debug.Log(isLocked.ToString());
			loading = true;
		}
		GetComponentInChildren<SpriteRenderer>().color = Color.white;
	}
	void OnMouseDown()
	{
		GetComponentInChildren<SpriteRenderer>().color = Color.grey;
	}

	void OnGUI()
	{
		GUI.skin = guiFont;
		GUI.skin.label.normal.textColor = Color.white;
		if(loading)
		{
			GUI.contentColor = Color.white;
			GUI.Label(new Rect((Screen.width/2)-100, (Screen.height/2)-25, 300f, 100f), "LOADING...");
			// started limits the ad request and load to one call, although OnGUI runs several
			// times per frame.
			if(!started)
			{
				StartLoadingLevel();
			}
		}
	}

	void StartLoadingLevel()
	{
		started = true;
		ShowResult adResult = gameObject.GetComponent<AScriptToCompile>().ShowAd();
		// Finished, Failed and Skipped all load the level, so a failed ad does not block play.
		if(adResult == ShowResult.Finished || adResult == ShowResult.Failed || adResult == ShowResult.Skipped)
		{
			SceneManager.LoadScene(level);
		}
	}

	string LockName()
	{
		return levelName;
	}
}
