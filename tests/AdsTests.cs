/*
 * Builds a one-object scene around AScriptToCompile and checks that ShowAd fails 14 times while
 * the stored Ads count climbs from 1 to 15, then succeeds on the 15th call and sets the count back
 * to 1.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests : GameTest
{
	[Fact]
	public void FifteenthPlayShowsAnAdAndRestartsTheCount()
	{
		PlayerPrefs.SetInt("Ads", 1);
		AScriptToCompile ads = null;
		Engine.Scenes.Clear();
		Engine.Scenes.Add(() => ads = new GameObject("Ads").AddComponent<AScriptToCompile>());
		Engine.LoadScene(0);
		Engine.Frame();
		Assert.Equal(1, ads.showCount);
		for(int i = 0; i < 14; i++)
			Assert.Equal(ShowResult.Failed, ads.ShowAd());
		Assert.Equal(15, PlayerPrefs.GetInt("Ads"));
		Assert.Equal(ShowResult.Finished, ads.ShowAd());
		Assert.Equal(1, PlayerPrefs.GetInt("Ads"));
	}
}
