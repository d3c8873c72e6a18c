/*
 * Drives the level select grids through the menu and reads each button's number, lock and medal. A
 * grid is picked by the x of its centre, 26 for the first and 53.8 for the new levels, and it
 * holds every LevelBtn-tagged object within 13 of that x.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectTests : GameTest
{
	// The level buttons of the grid at that x, as their numbers show.
	static string Numbers(float gridX)
	{
		return string.Join(",", Buttons(gridX).Select(b => b.GetComponent<TextMesh>().text));
	}

	static GameObject[] Buttons(float gridX)
	{
		return Engine.Active().Where(o => o.CompareTag("LevelBtn") && Math.Abs(o.transform.position.x - gridX) < 13).ToArray();
	}

	/// <summary>
	/// Inclusive on both ends: Range(37, 40) gives "37,38,39,40".
	/// </summary>
	static string Range(int from, int to)
	{
		return string.Join(",", Enumerable.Range(from, to - from + 1));
	}

	[Fact]
	public void PagesOfTwelveFillTheSlots()
	{
		Player.Start();
		Do("click Play", "wait 2");
		Assert.Equal(Range(1, 12), Numbers(26));
		Assert.Equal(Find("Level12").transform.position, Buttons(26)[11].transform.position);
		Do("click Next", "wait 0.1");
		Assert.Equal(Range(13, 24), Numbers(26));
		Do("click Previous", "wait 0.1");
		Assert.Equal(Range(1, 12), Numbers(26));
	}

	[Fact]
	public void PagesStopAtBothEnds()
	{
		Player.Start();
		Do("click Play", "wait 2", "click Previous", "wait 0.1");
		Assert.Equal(Range(1, 12), Numbers(26));
		for(int i = 0; i < 4; i++)
			Do("click Next", "wait 0.1");
		// Four Next clicks from the first page (1-12) pass 13-24 and 25-36 to reach 37-40. The
		// fourth click leaves the last page where it is.
		Assert.Equal(Range(37, 40), Numbers(26));
		Do("click NewLevels", "wait 2");
		Assert.Equal(Range(41, 50), Numbers(53.8f));
		Do("click Next", "wait 0.1");
		Assert.Equal(Range(41, 50), Numbers(53.8f));
	}

	static bool Locked(GameObject button)
	{
		return button.transform.Cast<Transform>().Single(t => t.CompareTag("Lock")).gameObject.activeSelf;
	}

	static string Medal(GameObject button)
	{
		return button.GetComponentsInChildren<SpriteRenderer>().Single(r => r.CompareTag("LevelBarrel")).sprite.name;
	}

	[Fact]
	public void LevelButtonShowsLockAndMedalAndStartsOnlyAnOpenLevel()
	{
		// A Lock value of 1 counts as open, like level 1's 0. The 2 that the start gives other
		// levels counts as locked.
		PlayerPrefs.SetInt("Lock2", 1);
		PlayerPrefs.SetInt("Medals1", 1);
		PlayerPrefs.SetInt("Medals2", 2);
		PlayerPrefs.SetInt("Medals3", 3);
		Player.Start();
		// Set only after Player.Start. Level 14's button, the second on the next page, still shows
		// its lock and loads nothing.
		PlayerPrefs.SetInt("Lock14", 0);
		Do("click Play", "wait 2");
		GameObject[] buttons = Buttons(26);
		Assert.Equal(new[] { false, false, true, true }, buttons.Take(4).Select(Locked));
		Assert.Equal(new[] { "bronzeBarrel", "silverBarrel", "goldBarrel", "noBarrel" }, buttons.Take(4).Select(Medal));
		Assert.False(Locked(Buttons(53.8f)[0]));
		// The third button is level 3, which is locked, so the scene stays 0.
		Do("click LevelButton(Clone) 3");
		Do("click Next", "wait 0.1", "click LevelButton(Clone) 2");
		Assert.True(Locked(Buttons(26)[1]));
		Assert.Equal(0, Scene);
		Do("click Previous", "wait 0.1", "click LevelButton(Clone) 2");
		Assert.Contains(Engine.Drawn, d => d.text == "LOADING...");
		Assert.Equal(2, Scene);
	}
}
