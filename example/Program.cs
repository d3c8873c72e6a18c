using System;
using UnityEngine;

/// <summary>
/// The start: the host's part of the game. It loads the menu, then plays the player's commands
/// from standard input, one a line, until "quit" or the end of input.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Engine.SceneLoaded += index => Console.WriteLine("Scene " + index + " loaded" + (index == 0 ? " (menu)" : " (level " + index + ")"));
		Player.Start();
		string line;
		while((line = Console.ReadLine()) != null && line.Trim() != "quit")
			Player.Do(line);
		Engine.Quit();
	}
}
