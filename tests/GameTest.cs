/*
 * Base class for the test classes. Its constructor resets the static engine state a test can
 * change: prefs, audio pause, time scale and the ad result. Its helpers send player commands,
 * capture what those commands print, find active objects by name and read what was drawn.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

// The engine's state is static: tests run one at a time, each from a fresh start.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this reset runs before every test.
	/// </summary>
	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		AudioListener.pause = false;
		Time.timeScale = 1;
		Advertisement.result = ShowResult.Finished;
	}

	// The player's commands, as the start reads them.
	protected static void Do(params string[] commands)
	{
		foreach(string command in commands)
			Player.Do(command);
	}

	// What the commands print.
	protected static string Output(params string[] commands)
	{
		// The old writer is put back in finally, so a command that throws still leaves later
		// output on the real console.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			Do(commands);
		} finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	protected static GameObject Find(string name, int n = 1)
	{
		// n counts from 1, and the result is null when fewer than n active objects have that name.
		return Engine.Active().Where(o => o.name == name).ElementAtOrDefault(n - 1);
	}

	protected static void StartLevel()
	{
		Player.Start();
		Do("click Play", "wait 2", "click LevelButton(Clone)", "wait 0.1");
	}

	protected static string[] Drawn(string kind)
	{
		return Engine.Drawn.Where(d => d.kind == kind).Select(d => d.text).ToArray();
	}

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		// Passes when the two points lie within 0.01 of each other, measured as the length of
		// their difference.
		Xunit.Assert.Equal(0, (expected - actual).magnitude, 0.01);
	}

	protected static int Scene { get { return SceneManager.GetActiveScene().buildIndex; } }
	protected static float CameraX { get { return Camera.main.transform.position.x; } }
}
