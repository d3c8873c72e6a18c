/*
 * Plays level 1 to its end through the pause menu and the end board. It checks stopped time,
 * muting, restart, Escape, and the score, medal and unlock saved for a win or a loss.
 * CollectBarrels sends the first barrels into the raft. SpendAllBombs drags each of the four bombs
 * of all three kinds into the border.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PauseTests : GameTest
{
	static void CollectBarrels(int count)
	{
		for(int i = 1; i <= count; i++)
			Do("hit Barrel" + i + " Raft");
	}

	static void SpendAllBombs()
	{
		foreach(string bomb in new[] { "Dyny(Clone)", "CEEMAN(Clone)", "Bomb(Clone)" })
			for(int i = 0; i < 4; i++)
				Do("drag " + bomb + " 0 0", "hit " + bomb + " Border");
	}

	[Fact]
	public void PauseMenuStopsTimeMutesAndLeaves()
	{
		StartLevel();
		Do("press pauseButton", "wait 0.1");
		Assert.Equal(0, Time.timeScale);
		float angle = Find("Wheel").transform.eulerAngles.z;
		Do("wait 1", "drag Dyny(Clone) 0 0");
		// With the time scale at 0 the wheel does not turn over a second, and the Dyny is not
		// dragged.
		Assert.Equal(angle, Find("Wheel").transform.eulerAngles.z);
		Assert.Equal(-48, Find("Dyny(Clone)").transform.position.x);
		Do("press unMutedButton", "wait 0.1");
		Assert.True(AudioListener.pause);
		Assert.Equal(2, PlayerPrefs.GetInt("sound"));
		// Unmuting from the pause menu stores 2 and swaps the button for mutedButton.
		Assert.Contains("mutedButton", Drawn("button"));
		Do("press resumeButton", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.DoesNotContain("resumeButton", Drawn("button"));
		Do("click Pause", "wait 0.1", "press levelButton");
		Assert.Equal(0, Scene);
	}

	[Fact]
	public void RestartReloadsTheLevelThroughTheAdCountAndEscapePausesThenLeaves()
	{
		StartLevel();
		Do("hit Box Rock", "hit Box Rock", "press restartButton");
		// Each restart adds one to Ads: 3 here and 4 after the second, and the reload brings the
		// broken Box back.
		Assert.Equal(3, PlayerPrefs.GetInt("Ads"));
		Do("wait 0.1");
		Assert.NotNull(Find("Box"));
		Do("press pauseButton", "wait 0.1", "press restartButton");
		Assert.Equal(4, PlayerPrefs.GetInt("Ads"));
		Assert.Equal(1, Scene);
		Do("key Escape", "wait 0.1");
		Assert.Equal(1, Scene);
		// The first Escape only pauses; the second leaves for scene 0 with time running again.
		Assert.Equal(0, Time.timeScale);
		Do("key Escape");
		Assert.Equal(0, Scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void WonLevelCountsTheBonusSavesAndOpensTheNext()
	{
		StartLevel();
		CollectBarrels(3);
		Do("wait 2.2");
		Assert.Contains("Game ends in: 2", Drawn("label"));
		Do("wait 8");
		Assert.Null(Find("Bomb(Clone)"));
		// 750 for the barrels and 400 + 800 + 1600 for the bombs left: the board ends on 3550.
		Assert.Equal(new[] { "3550", "0", "3550" }, Drawn("label"));
		Assert.Equal(new[] { "taustaLoppu", "scoreTausta", "highscoreTausta", "highscoreTynnyri", "pronssiTynnyri", "hopeaTynnyri", "kultaTynnyri", "tynnyriIkoni" }, Drawn("texture"));
		Assert.Equal(3550, PlayerPrefs.GetInt("LevelScore1"));
		Assert.Equal(3, PlayerPrefs.GetInt("Medals1"));
		// Winning stores the score and a medal of 3, and sets level 2's Lock to 1, which opens it.
		Assert.Equal(1, PlayerPrefs.GetInt("Lock2"));
		Do("press restartButton");
		Assert.Equal(1, Scene);
		CollectBarrels(3);
		Do("wait 10", "press nextLevelButton");
		Assert.Equal(2, Scene);
		Do("wait 0.1", "press pauseButton", "wait 0.1", "press levelButton", "wait 0.1");
		GameObject level2 = Find("LevelButton(Clone)", 2);
		// Back on the grid, level 2's first child, its lock, is hidden, and level 1's second child
		// shows the gold barrel.
		Assert.False(level2.transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal("goldBarrel", Find("LevelButton(Clone)").transform.GetChild(1).GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void WithoutABarrelThePauseMenuIsTheFailScreen()
	{
		StartLevel();
		SpendAllBombs();
		Do("wait 5.1");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("resumeButton", Drawn("button"));
		Assert.Equal(0, PlayerPrefs.GetInt("Medals1"));
		// With no barrel and no bombs left, after 5.1 s time stops on the pause menu, no medal is
		// saved and level 2 stays locked at 2.
		Assert.Equal(2, PlayerPrefs.GetInt("Lock2"));
	}

	[Fact]
	public void TheBestMedalAndHighScoreAreKeptAndEscapeLeavesTheBoard()
	{
		StartLevel();
		foreach(int barrels in new[] { 2, 1 })
		{
			CollectBarrels(barrels);
			SpendAllBombs();
			Do("wait 7");
			Assert.Equal(2, PlayerPrefs.GetInt("Medals1"));
			Assert.Equal(500, PlayerPrefs.GetInt("LevelScore1"));
			// The second run with one barrel keeps medal 2 and score 500 from the first and draws
			// no highscore mark. Escape from that board returns to scene 0 with time running.
			Assert.Equal(barrels == 2, Drawn("texture").Contains("highscoreTynnyri"));
			Do(barrels == 2 ? "press restartButton" : "key Escape", "wait 0.1");
		}
		Assert.Equal(0, Scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void NextLevelAfterLevel40AndAfterTheLastSceneIsTheMenu()
	{
		foreach(int level in new[] { 40, 50 })
		{
			Player.Start();
			// Loads level 40 and level 50 directly, without the menu. Winning either one, Next
			// leads to the menu, scene 0.
			Engine.LoadScene(level);
			Engine.Frame();
			CollectBarrels(3);
			Do("wait 10", "press nextLevelButton");
			Assert.Equal(0, Scene);
		}
	}
}
