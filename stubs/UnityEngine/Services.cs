// Stand-in for the Unity engine (it is not rebuilt here): the engine's static services. The
// screen is a fixed 1280x720; PlayerPrefs live in memory; Debug.Log and Application.OpenURL print
// (OpenURL opens nothing); AudioListener.pause is a flag.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	// The host hands in the mouse and keys (Engine); a key is down for one frame.
	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
		public static bool multiTouchEnabled { get; set; }
		internal static KeyCode keyDown;

		public static bool GetKeyDown(KeyCode key)
		{
			return key == keyDown;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
	}

	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>(StringComparer.Ordinal);

		public static int GetInt(string key)
		{
			return ints.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void Save()
		{
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine("Debug.Log: " + message);
		}
	}

	public sealed class WaitForEndOfFrame
	{
	}
}
