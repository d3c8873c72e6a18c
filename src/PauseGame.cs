using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class PauseGame : MonoBehaviour {

	// Textures to different buttons (Pause,Restart,Resume,LevelMenu etc...)
	public Texture nextLevelButton;
	public Texture resumeButton;
	public Texture restartButton;
	public Texture levelButton;
	private Texture muteButton;

	// Temporary textures
	public Texture mutedButton;		// Replace with muted texture	
	public Texture unMutedButton;	// Replace with unmute texture

	// Texture used to show counting background
	public Texture tausta;
	public Texture taustaLoppu;
	public Texture scoreTausta;
	public Texture highscoreTausta;
	public Texture highscoreTynnyri;
	public Texture pronssiTynnyri;
	public Texture hopeaTynnyri;
	public Texture kultaTynnyri;
	public Texture tynnyriIkoni;
	public Texture lopetaButton;

	// used to use same architecture to other sized screen of SP mobiles
	public Texture pauseButton;

	// Time to wait till counting ends from the first coins blast.
	public float timeToEnd = 5f;

	// Time to wait till end failed, only possible when there are coins left
	public float timeToFailed = 10f;

	public int coinsLeft;

	// Value for different bomb explosions
	public int dynyValue = 100;
	public int cmanValue = 200;
	public int bombValue = 400;

	// Font used in the game
	public GUISkin guiFont;

	// Boolean to tell if level is ended or not, if all coins used game ends
	private float timer;
	private bool timerStarted;
	private bool paused;
	private bool ended;
	private bool resume;
	private bool wasPaused;
	private int score;

	// Amounts of different bombs left
	private int dynyAmount;
	private int cmanAmount;
	private int bombAmount;

	// Boolean to know if all bombs are used
	public bool dynyLeft = true;
	public bool cmanLeft = true;
	public bool bombLeft = true;
	private bool coinsOut;

	// Booleans for barrel collecting
	private bool bronze;
	private bool silver;
	private bool gold;
	private int highScore = 0;
	private int barrelsCollected;

	// Booleans for animations
	private bool scoreAnimation;
	private bool dynyAnimation;
	private bool ceemanAnimation;
	private bool bombAnimation;

	// Bool for ending different animations
	private bool dynyAnimationEnded;
	private bool ceemanAnimationEnded;
	private bool bombAnimationEnded;

	// integer to increase score during animations
	private int scoreToShow = 0;

	// Cached screen size
	private int screenX;
	private int screenY;

	// Variables to store scores of different animations
	private int dynyScore;
	private int cmanScore;
	private int bombScore;
	private int endingScore;

	// GameObjects which stores used bombs, if not zero an animation starts
	private GameObject[] leftBombs;
	private GameObject dynyObj;
	private GameObject cmanObj;
	private GameObject bombObj;

	// Animation sleep time, wait till next score animation starts
	private float animationSleep= 0.0f;

	// Boolean to ensure saving is only doned once
	private bool stateSaved;

	void Awake()
	{
		// Get sound settings from memory
		int s = PlayerPrefs.GetInt("sound");
		// If not saved before make game sound on, so save it
		if(s==0)
		{
			PlayerPrefs.SetInt("sound", 1);
			PlayerPrefs.Save();
		}
		// If sound is supposed to be on
		else if(s==1)
		{
			AudioListener.pause = false;
		}
		// If it should be muted
		else if(s==2)
		{
			AudioListener.pause = true;
		}
	}

	// Use this for initialization
	void Start () 
	{
		paused = false;
		// A scene can be loaded while timeScale is still 0 from the pause menu, so time is reset
		// here.
		if(Time.timeScale!=1)
		{
			Time.timeScale = 1f;
		}
		// Get highscore for current level
		highScore = PlayerPrefs.GetInt("LevelScore"+SceneManager.GetActiveScene().buildIndex.ToString());

		// Get information about current sound settings and set correct image to pause menu
		int s = PlayerPrefs.GetInt("sound");

		// Get sound settings
		// Sound on
		if(s==1)
		{
			// Show mute sign
			muteButton = unMutedButton;
		}
		// Sound off
		else if(s==2)
		{
			// Show sound sign
			muteButton = mutedButton;
		}
		// Screen size is read once here, so later resolution changes do not move the GUI.
		screenX = Screen.width;
		screenY = Screen.height;
	}

	// OnMouse and timeScale set make sure device pauses
	void OnMouseUp()
	{
		if(!paused && !resume && !ended)
		{
			paused = true;
		}
	}

	// Update function to update GUI elements
	void OnGUI()
	{
		// Set skin and colors of GUI
		GUI.skin = guiFont;
		GUI.backgroundColor = Color.clear;
		GUI.skin.label.normal.textColor = Color.black;


		// If level is ended and bronze is achieved and animation started it drows score board
		if(ended && bronze && scoreAnimation)
		{
			// On the score board, Escape goes to scene 0 instead of pausing.
			if(Input.GetKeyDown (KeyCode.Escape)) 
			{
				Time.timeScale = 1f;
				SceneManager.LoadScene (0);
			}
			// The background width is screen height divided by 1.529, so on a 1080 pixel high
			// screen it is about 706 pixels wide and centred.
			GUI.DrawTexture(new Rect((screenX/2)-(((screenY)/(1.529f)/2)),0,(screenY)/1.529f,screenY),taustaLoppu);
			GUI.DrawTexture(new Rect((screenX/2)-(screenY*0.1f/(0.333f)/2),screenY*0.1f,screenY*0.1f/(0.333f),screenY*0.1f),scoreTausta);
			GUI.Label(new Rect(screenX*0.34f,screenY*0.1f+(((screenY*0.1f/(0.333f))/screenY)/2),screenX*0.32f,screenY*0.1f),scoreToShow.ToString());
			GUI.DrawTexture(new Rect((screenX/2)-(screenY*0.1f/0.2727f)/2,screenY*0.215f,screenY*0.1f/0.2727f,screenY*0.1f),highscoreTausta);
			GUI.Label(new Rect(screenX*0.36f,(screenY*0.215f)+(((screenY)/(1.529f))/screenY)/2,screenX*0.34f,screenY*0.1f),highScore.ToString());
			if(score>highScore)
			{
				GUI.DrawTexture(new Rect((screenX/2)+(((screenY)/(1.529f)/2)-50),screenY*0.15f,(screenY*0.23f)/1.194f,screenY*0.23f),highscoreTynnyri);
			}

			if(bronze)
			{
				GUI.DrawTexture(new Rect((screenX/2)-((screenY/(1.529f))/(3.25f)),screenY*0.400f,screenY*0.13f/(1.285f),screenY*0.13f),pronssiTynnyri);
			}
			if(silver)
			{
				GUI.DrawTexture(new Rect((screenX/2)-((screenY*0.13f/(1.285f))/2),screenY*0.390f,screenY*0.13f/(1.285f)*1f,screenY*0.13f*1f),hopeaTynnyri);
			}
			if(gold)
			{
				GUI.DrawTexture(new Rect((screenX/2)+((screenY/1.529f)/3.25f)-(screenY*0.13f/(1.285f)),screenY*0.400f,screenY*0.13f/(1.285f),screenY*0.13f),kultaTynnyri);
			}

			// Restart button
			if(GUI.Button(new Rect(((screenX/2)-((((screenY)/(1.529f))/3)))/1,screenY*0.58f,(((screenY*0.13f)/(0.695f))),((screenY)*0.13f)),new GUIContent(restartButton)))
			{
				// The scene loads whether the ad reports Finished, Failed or Skipped.
				ShowResult adResult = gameObject.GetComponent<AScriptToCompile>().ShowAd();
				if(adResult == ShowResult.Finished || adResult == ShowResult.Failed || adResult == ShowResult.Skipped)
				{
					paused = false;
					Time.timeScale = 1f;
					SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
				}
			}

			// Next level button
			if(GUI.Button(new Rect(((screenX/2)+((((screenY)/(1.529f))/3))-((screenY*0.13f)/(0.695f)))/1,screenY*0.58f,(((screenY*0.13f)/(0.695f))),((screenY)*0.13f)),new GUIContent(nextLevelButton)))	
			{
				ShowResult adResult = gameObject.GetComponent<AScriptToCompile>().ShowAd();
				if(adResult == ShowResult.Finished || adResult == ShowResult.Failed || adResult == ShowResult.Skipped)
				{
					resume = true;
					paused = false;
					Time.timeScale = 1f;
					// After build index 40, or after the last scene in the build, the game returns
					// to scene 0 instead of loading the next scene.
					if (SceneManager.GetActiveScene ().buildIndex != 40) 
					{
						if (SceneManager.GetActiveScene().buildIndex < SceneManager.sceneCountInBuildSettings - 1)
						{
							SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
						} else 
						{
							SceneManager.LoadScene(0);
						}
					} else 
					{
						SceneManager.LoadScene(0);
					}

				}
			}

			// Level selection button
			if(GUI.Button(new Rect((screenX/2)-((screenY*0.13f)/(0.695f)/2),screenY*0.75f,(((screenY*0.13f)/(0.695f))),((screenY)*0.13f)),new GUIContent(levelButton)))
			{
				paused = false;	
				Time.timeScale = 1f;
				SceneManager.LoadScene(0);
			}
		}

		// Drawing pause menu
		if(paused)			
		{
			// Draw background
			GUI.DrawTexture(new Rect((screenX/2)-((((screenY)/(1.229f))/2)),0,((((screenY))/(1.229f))),screenY),tausta);

			// Check for hardware esc key; the press that paused the game does not leave it
			if(Input.GetKeyDown (KeyCode.Escape) && wasPaused) 
			{
				Time.timeScale = 1f;
				SceneManager.LoadScene (0);
			}
			// Draw restart button and check for push
			if(GUI.Button(new Rect((screenX/2)-((((screenY)/(1.229f))/3.5f)),screenY*0.25f,((screenY*0.13f)/(0.695f)),(screenY*0.13f)),new GUIContent(restartButton)))
			{
				ShowResult adResult = gameObject.GetComponent<AScriptToCompile>().ShowAd();
				if(adResult == ShowResult.Finished || adResult == ShowResult.Failed || adResult == ShowResult.Skipped)
				{
					paused = false;
					Time.timeScale = 1f;
					SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
				}
			}
			// Draw resume button and check for push
			if(GUI.Button(new Rect(((screenX/2)+((((screenY)/(1.229f))/3.5f))-((screenY*0.13f)/(0.695f))),screenY*0.25f,((screenY*0.13f)/(0.695f)),(screenY*0.13f)),new GUIContent(resumeButton)))
			{
				resume = true;
				paused = false;
				Time.timeScale = 1f;
				// A resume after the level has ended reloads a scene instead of going back to
				// play.
				if(ended && coinsOut == true)
				{
					if(SceneManager.GetActiveScene().buildIndex != 5)
					{
						SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
					}
					else
					{
						SceneManager.LoadScene(0);
					}
				}
				else if(ended)
				{
					SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
				}	
			}
			// Draw levelMenu button and check for push
			if(GUI.Button(new Rect((screenX/2)-((((screenY)/(1.229f))/3.5f)),screenY*0.45f,((screenY*0.13f)/(0.695f)),(screenY*0.13f)),new GUIContent(levelButton)))
			{
				paused = false;
				Time.timeScale = 1f;
				SceneManager.LoadScene(0);
			}
			// Draw mute button and check for push
			if(GUI.Button(new Rect(((screenX/2)+((((screenY)/((1.229f)))/3.5f))-((screenY*0.13f)/(0.695f))),screenY*0.45f,((screenY*0.13f)/(0.695f)),(screenY*0.13f)),new GUIContent(muteButton)))
			{
				// If sound is off turn it back on
				if(AudioListener.pause == true)
				{
					// Turn sound back on
					AudioListener.pause = false;
					// Save sound settings in game memory (sound=1 => sound on)
					PlayerPrefs.SetInt("sound", 1);
					PlayerPrefs.Save();
					// Show mute sign
					muteButton = unMutedButton;
				}
				// If sound is on turn it off
				else
				{
					AudioListener.pause = true;
					// Save sound settings in game memory (sound=2 => sound off)
					PlayerPrefs.SetInt("sound", 2);
					PlayerPrefs.Save();
					// Show sound sign
					muteButton = mutedButton;
				}
			}
		}

		// Draw buttons in game view

		// Pause button
		if(GUI.Button(new Rect(screenX-(screenX*0.1f)-2, screenY*0.02f, screenX*0.1f, screenY*0.1f), new GUIContent(pauseButton)) && !paused && !resume && !ended)
		{
			// Pause game if game is not paused
			paused = true;
		}

		// Restart button
		if(GUI.Button(new Rect(screenX-(screenX*0.1f)-2, (screenY*0.02f+screenY*0.1f), screenX*0.1f, screenY*0.1f), new GUIContent(restartButton)) && !paused && !ended)
		{
			ShowResult adResult = gameObject.GetComponent<AScriptToCompile>().ShowAd();
			if(adResult == ShowResult.Finished || adResult == ShowResult.Failed || adResult == ShowResult.Skipped)
			{
				SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
			}
		}

		// Show time left to end if below 3 seconds
		if (timerStarted && !scoreAnimation) 
		{
			// The countdown shows whole seconds from 3 down to 0 before the end check fires.
			float c = timeToEnd - timer;
			if (c >= 0 && c <= 3) 
			{
				GUI.Label(new Rect( (screenX / 2) - screenX * 0.25f, screenY * 0.2f, screenX * 0.5f, screenY * 0.2f), "Game ends in: " + (int)c);
			}
		}

		// Show score and barrels
		GUI.contentColor = Color.black;
		GUI.Label (new Rect (0, screenY*0.001f, screenX*0.15f, screenY*0.1f), score.ToString ());
		GUI.DrawTexture(new Rect(0, screenY*0.02f, ((screenY*0.06f)/(1.285f)), screenY*0.06f),tynnyriIkoni);
	}
		
	void Update () 
	{
		// Pause is Backbutton or Escape key is pressed
		if(Input.GetKeyDown (KeyCode.Escape))
		{
			wasPaused = paused;
			paused = true;
		}

		// If bombs are left to be used, but coins are empty
		if((dynyLeft == false && cmanLeft == false && bombLeft == false) || (gold==true && (dynyLeft == true || cmanLeft == true || bombLeft == true)))
		{
		// Check if bombs are in the air (every bomb has script attached and tag "Bomb"
			GameObject[] bombsOut;
			bombsOut = GameObject.FindGameObjectsWithTag("Bomb");

			// Once gold is reached, bombs still in flight no longer hold off the timer.
			if(bombsOut.Length == 0 || gold==true)
			{
				
				if (timer >= timeToEnd && !ended) 
				{
					// Without any barrel the level does not complete, and the pause menu opens as
					// a fail screen.
					if(bronze == true && !ended)
					{
						timerStarted = false;
						ended = true;	
						levelCompleted (true);
					}
					else
					{
						timerStarted = false;
						paused = true;	
					}

				}
				else
				{
					timerStarted = true;
					timer += Time.deltaTime;
				}
			}
		}

		// to stop game time
		if(paused)
		{
			// Time.timeScale stays 0 until a button sets it back to 1.
			Time.timeScale = 0f;
		}
		if(!paused && Time.timeScale == 1)
		{
			resume = false;
		}
		if(scoreAnimation)
		{
			// Saving happens once, on the first frame of the score board.
			if(!stateSaved)
			{
				SaveHighScore();
				SaveMedals();
				UnlockNextLevel();
				stateSaved = true;
			}
			if(scoreToShow<score)
			{
				// The shown score rises 100 per frame and stops on score.
				scoreToShow = System.Math.Min(scoreToShow + 100, score);
			}
		}
		// Bonus animations run in a chain of dyny, then ceeman, then bomb. Each one adds 50 per
		// frame up to its bonus, waits half a second, and then starts the next type that has bombs
		// left.
		if(dynyAnimation)
		{
			if(dynyLeft){
				if(dynyObj!=null)
				{
					dynyObj.GetComponent<BasicBomb>().GameEnded();
					dynyObj = null;
				}
				// endingScore is the score at which the current bonus began, so each bonus is
				// counted on top of the previous one.
				if(score < endingScore+dynyScore && dynyAnimationEnded == false)
				{
					score += 50;
				}
				else if(animationSleep<0.5f && dynyAnimationEnded == false)
				{
					animationSleep += Time.deltaTime;
				}
				else
				{
					if(dynyAnimationEnded == false)
					{
						endingScore = score;
						dynyAnimationEnded = true;
						animationSleep = 0.0f;
						if(cmanAmount > 0 && ceemanAnimation == false)
						{
							ceemanAnimation = true;
						}
						else if(bombAmount > 0 && bombAnimation == false)
						{
							bombAnimation = true;
						}
						else
						{
							scoreAnimation = true;
						}
					}
				}
			}
			else
			{
				// With no dyny left this stage is skipped straight to ceeman, and skipping
				// cascades onward the same way.
				ceemanAnimation = true;
			}

		}
		if(ceemanAnimation)
		{
			if(cmanLeft){
				if(cmanObj!=null)
				{
					cmanObj.GetComponent<TimeBomb>().GameEnded();
					cmanObj = null;
				}
				if(score < endingScore+cmanScore && ceemanAnimationEnded == false)
				{
					score += 50;
				}
				else if(animationSleep<0.5f && ceemanAnimationEnded == false)
				{
					animationSleep += Time.deltaTime;
				}
				else
				{
					if(ceemanAnimationEnded == false)
					{
						endingScore = score;
						ceemanAnimationEnded = true;
						animationSleep = 0.0f;
						if(bombAmount > 0 && bombAnimation == false)
						{
							bombAnimation = true;
						}
						else
						{
							scoreAnimation = true;
						}
					}
				}
			}
			else
			{
				bombAnimation = true;
			}
		}
		if(bombAnimation)
		{
			if(bombLeft){
				if(bombObj!=null)
				{
					bombObj.GetComponent<BasicBomb>().GameEnded();
					bombObj = null;
				}
				if(score < endingScore+bombScore && bombAnimationEnded == false)
				{
					score += 50;
				}
				else if(animationSleep<0.5f)
				{
					animationSleep += Time.deltaTime;
				}
				else
				{
					if(bombAnimationEnded == false)
					{
						endingScore = score;
						bombAnimationEnded = true;
						animationSleep = 0.0f;
					}
					scoreAnimation = true;
				}
			}
			else
			{
				scoreAnimation = true;
			}
		}

	}

	// Call to stop counting
	public void bombsOut(int t)
	{
		if(t==1)
		{
			dynyLeft = false;
		}
		if(t==2)
		{
			cmanLeft = false;
		}
		if(t==3)
		{
			bombLeft = false;
		}
	}

	// Count total score
	public void countScore()
	{
		// Each bonus is the remaining count times its value, for example 2 bombs times 400 gives
		// 800.
		dynyScore = dynyAmount * dynyValue;
		cmanScore = cmanAmount * cmanValue;
		bombScore = bombAmount * bombValue;
		endingScore = score;
	}

	// Function to increment score
	public void addScore(int s)
	{
		// The score is frozen once the level has ended, so bonus animation adds score directly
		// rather than through this method.
		if(!ended)
		{
			score += s;
		}
	}

	// Function to call when player collects barrel
	public void gotBarrel()
	{
		if(!ended)
		{
			// Barrels beyond three are ignored; barrels 1, 2 and 3 grant bronze, silver and gold
			// in order.
			if(barrelsCollected < 3){
				barrelsCollected++;
				if(barrelsCollected == 1 && bronze == false)
				{
					bronze = true;
				}
				if(barrelsCollected == 2 && silver == false)
				{
					silver = true;
				}
				if(barrelsCollected == 3 && gold == false)
				{
					gold = true;
				}
			}
		}
	}

	// Function to start Level end animation
	public void levelCompleted(bool left)
	{
		if (left) 
		{
			// The three spawner tags must exist in the scene, or GetComponent fails on null.
			GameObject dyny = GameObject.FindWithTag ("SpwnDyny");
			GameObject cm = GameObject.FindWithTag("SpwnCM");
			GameObject bomb = GameObject.FindWithTag("SpwnBomb");
			
			dynyAmount = dyny.GetComponent<newBomb> ().returnAmount ();
			cmanAmount = cm.GetComponent<newBomb> ().returnAmount ();
			bombAmount = bomb.GetComponent<newBomb> ().returnAmount ();
		}

		// Count score
		countScore ();

		// Find bombs still on the air and assign gameobject to them
		leftBombs = GameObject.FindGameObjectsWithTag ("Bomb");
		if (leftBombs != null) 
		{
			// Bombs are matched by clone name; if there are several of the same kind, only the
			// last one is kept.
			for (int i = 0; i < leftBombs.Length; i++)
			{
				if (leftBombs [i].name == "Dyny(Clone)") 
				{
					dynyObj = leftBombs[i];
				}
				if (leftBombs [i].name == "CEEMAN(Clone)") 
				{
					cmanObj = leftBombs[i];
				}
				if (leftBombs [i].name == "Bomb(Clone)") 
				{
					bombObj = leftBombs[i];
				}
			}
		}
		// Start animation
		dynyAnimation = true;
	}

	public void SaveHighScore()
	{
		if(highScore < score)
		{
			PlayerPrefs.SetInt("LevelScore"+SceneManager.GetActiveScene().buildIndex.ToString(), score);
			PlayerPrefs.Save();
		}
	}
	public void UnlockNextLevel()
	{
		// The last scene in the build has no next level to unlock.
		if(SceneManager.GetActiveScene().buildIndex < SceneManager.sceneCountInBuildSettings-1)
		{
			int s = PlayerPrefs.GetInt("Lock"+(SceneManager.GetActiveScene().buildIndex+1).ToString());
			Debug.Log ("Haetaan level:" + (SceneManager.GetActiveScene ().buildIndex + 1).ToString () + "lukko:" + s.ToString ());
			// Lock value 2 means locked and 1 means unlocked; 0 means the level was never
			// initialised and is left alone.
			if (s != 0)
			{
				if (s == 2) 
				{
					Debug.Log("Lukossa, level:" + (SceneManager.GetActiveScene ().buildIndex + 1).ToString ());
					PlayerPrefs.SetInt ("Lock" + (SceneManager.GetActiveScene ().buildIndex + 1).ToString (), 1);
					PlayerPrefs.Save ();
				}
			} 
			else
			{
				Debug.Log ("Kenttää ei ole alustettu:" + (SceneManager.GetActiveScene ().buildIndex + 1).ToString ());
			}
		}
	}

	public void SaveMedals()
	{
		string level = "Medals"+SceneManager.GetActiveScene().buildIndex.ToString();
		// Medals are saved as 3, 2 or 1 for gold, silver or bronze, and only over a lower value,
		// so the best medal is kept.
		if(bronze && silver && gold)
		{
			PlayerPrefs.SetInt(level, 3);
			PlayerPrefs.Save();
		}
		else if(bronze && silver && !gold && PlayerPrefs.GetInt(level) < 2)
		{
			PlayerPrefs.SetInt(level, 2);
			PlayerPrefs.Save();
		}
		else if(bronze && !silver && !gold && PlayerPrefs.GetInt(level) < 1)
		{
			PlayerPrefs.SetInt(level, 1);
			PlayerPrefs.Save();
		}
	}

	void OnApplicationQuit()
	{
		// On quit the menu camera state is saved as 1.
		PlayerPrefs.SetInt("cameraState", 1);
		PlayerPrefs.Save();
	}

	public bool IsEnded()
	{
		if(ended || paused)
			return true;
		else
			return false;
	}
	void OnApplicationPause(bool pauseStatus) 
	{
	}
}
