/*
 * Startup routine that sets 60 fps, seeds PlayerPrefs defaults for the Ads counter, level locks,
 * sound and cameraState, and applies the saved sound and camera settings.
 */
using UnityEngine;

public class InitializeGame : MonoBehaviour {

	void Start()
	{
		Application.targetFrameRate = 60;
		InitializeAdsCount ();
		int levelmax = UnityEngine.SceneManagement.SceneManager.sceneCountInBuildSettings-1;
		if(levelmax>1)
		{
			for(int i = 1;i<=levelmax;i++)
				InitializeStoredVariables(i);
		}
		int sound = PlayerPrefs.GetInt("sound");
		// GetInt gives 0 for a missing key, so 0 means unset and sound becomes 1 (on), while 2
		// means muted as MuteAudio saves it.
		if(sound == 0)
		{
			PlayerPrefs.SetInt("sound", 1);
			PlayerPrefs.Save();
		} else if (sound == 1)
		{
			AudioListener.pause = false;
		}
		else if(sound == 2)
		{
			AudioListener.pause = true;
		}
		
		int cameraState = PlayerPrefs.GetInt("cameraState");
		if(cameraState == 0)
		{
			PlayerPrefs.SetInt("cameraState", 1);
			PlayerPrefs.Save ();
		} else if(cameraState == 2)
		{
			Camera.main.transform.localPosition = new Vector3(26,0,-10);
		} else if(cameraState == 3)
		{
			Camera.main.transform.localPosition = new Vector3(53.8f,0,-10);
		}
		
	}
	
	private void InitializeStoredVariables(int level)
	{
		string lockName = "Lock" + level.ToString();
		// Lock1 and Lock41 stay unset, and each other level with no stored lock gets 2.
		if(lockName!="Lock1" && lockName != "Lock41" )
		{
			int lockState = PlayerPrefs.GetInt(lockName);
			if (lockState == 0)
			{
				PlayerPrefs.SetInt(lockName, 2);
				PlayerPrefs.Save();
			}
		}
	}
	
	private void InitializeAdsCount()
	{
		int	count =PlayerPrefs.GetInt ("Ads");
		if(count ==0)
		{
			PlayerPrefs.SetInt("Ads", 1);
			PlayerPrefs.Save();
		}
	}
}
