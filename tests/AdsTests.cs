using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AdsTests
{
	[Fact]
	public void FifteenthPlayShowsAnAdAndRestartsTheCount()
	{
		PlayerPrefs.DeleteAll();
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
