/*
 * Checks three menu jobs: the ad shown at the 15th level start, the mute toggle and its restore on
 * the next start, and the links handed to Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuJobTests : GameTest
{
	[Fact]
	public void FifteenthLevelStartShowsAnAdAndStillLoadsWhenItIsSkipped()
	{
		// A skipped ad loads scene 1 and resets the count to 1 just as a finished one does.
		foreach(ShowResult result in new[] { ShowResult.Finished, ShowResult.Skipped })
		{
			Advertisement.result = result;
			Player.Start();
			PlayerPrefs.SetInt("Ads", 15);
			string output = Output("click Play", "wait 2", "click LevelButton(Clone)");
			Assert.Contains("Advertisement: an ad was shown", output);
			Assert.Equal(1, PlayerPrefs.GetInt("Ads"));
			Assert.Equal(1, Scene);
		}
	}

	[Fact]
	public void MuteTogglesAndIsRestoredOnTheNextStart()
	{
		Player.Start();
		Do("click Settings", "wait 2", "click Mute");
		Assert.True(AudioListener.pause);
		// The stored "sound" value is 2 while muted and 1 while not.
		Assert.Equal(2, PlayerPrefs.GetInt("sound"));
		Assert.Equal("muted", Find("Mute").GetComponent<SpriteRenderer>().sprite.name);
		Do("click Mute");
		Assert.False(AudioListener.pause);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal("unMuted", Find("Mute").GetComponent<SpriteRenderer>().sprite.name);
		Do("click Mute");
		// Pause is cleared by hand, so only the stored value can mute it again when the game
		// starts.
		AudioListener.pause = false;
		Player.Start();
		Assert.True(AudioListener.pause);
		Assert.Equal("muted", Find("Mute").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void LinksAreHandedToOpenUrl()
	{
		Player.Start();
		string output = Output("click Settings", "wait 2", "click Twitter", "click Eltabex");
		Assert.Contains("OpenURL: https://twitter.com/halakomobile", output);
		Assert.Contains("OpenURL: http://www.eltabex.com", output);
	}
}
