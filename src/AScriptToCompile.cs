/*
 * Counts calls in the "Ads" PlayerPrefs key and tries to show an ad when the stored count reaches
 * 15, with showCount mirroring the saved value.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class AScriptToCompile : MonoBehaviour {
	public int showCount;
	private ShowResult resultToReturn;

	// Use this for initialization
	void Start () {
		showCount = PlayerPrefs.GetInt("Ads");	
	}

	public ShowResult ShowAd()
	{
		int count = PlayerPrefs.GetInt("Ads");
		// Stored 15 resets to 0, tries an ad and saves 1, while stored 7 returns Failed and saves
		// 8.
		if(count>=15)
		{
			count = 0;
			if (Advertisement.IsReady())
			{
				ShowOptions options = new ShowOptions();
				options.resultCallback  = (result => 
				                           {
					resultToReturn = result;
				}) ;
				
				Advertisement.Show(null, options);
			} else
			{
				resultToReturn = ShowResult.Failed;
			}
		}  else
		{
			resultToReturn = ShowResult.Failed;
		}
		PlayerPrefs.SetInt ("Ads", count + 1);
		PlayerPrefs.Save ();
		showCount = count +1;
		return resultToReturn;
	}
}
