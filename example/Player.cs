/*
 * Turns each command line into simulated input for the engine, then runs frames so the scene
 * reacts. Names are looked up among the active objects in scene order, and screen points come from
 * the main camera. A GUI button is found among the items that the last frame's OnGUI recorded.
 * Start has to run before Do, because it registers the scenes, loads the menu and runs one frame.
 * Each input step queues its input and then runs a frame, during which the engine consumes that
 * input.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The player's commands, one a line: click NAME [N] (the N-th on the screen), drag NAME X Y, press TEXTURE [N], key KEY,
/// hit A B [SECONDS], wait SECONDS, look. A wrong command or name is reported and skipped.
/// </summary>
public static class Player
{
	public static void Start()
	{
		Scenes.Register();
		Engine.LoadScene(0);
		// Without this frame Engine.Drawn would still be empty, so a press issued right after
		// start would find no button.
		Engine.Frame();
	}

	public static void Do(string line)
	{
		// Runs of spaces produce no empty words, and a blank line produces none at all, which the
		// empty case then ignores.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch(words.Length == 0 ? "" : words[0])
			{
				// A missing name throws IndexOutOfRangeException, which is caught below as not
				// understood; the optional N picks among the on-screen matches.
				case "click": Click(Find(words[1], Number(words, 2), true), Vector3.zero, false); break;
				case "drag": Click(Find(words[1], 1, true), new Vector3(Number(words[2]), Number(words[3]), 0), true); break;
				case "press": Press(words[1], Number(words, 2)); break;
				case "key": Key(words[1]); break;
				// Unlike click, hit also finds objects off the screen; given no seconds it lasts a
				// single frame, as Hit rounds up to one.
				case "hit": Hit(Find(words[1], 1, false), Find(words[2], 1, false), words.Length > 3 ? Number(words[3]) : 0); break;
				case "wait": Engine.Run(Number(words[1])); break;
				case "look": Look(); break;
				case "": break;
				default: Console.WriteLine("Unknown command: " + line); break;
			}
		} catch(Exception e) when(e is FormatException || e is IndexOutOfRangeException)
		{
			Console.WriteLine("Not understood: " + line);
		} catch(ArgumentException e)
		{
			// Find, Press and Key each report a missing object, button or key this way, with their
			// own message.
			Console.WriteLine(e.Message);
		}
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static int Number(string[] words, int index)
	{
		return words.Length > index ? int.Parse(words[index]) : 1;
	}

	// The n-th active object of that name; only what the screen shows can be touched.
	static GameObject Find(string name, int n, bool onScreen)
	{
		// N counts from 1 in scene order, so an N of 0 or below finds nothing and throws.
		GameObject found = Engine.Active().Where(o => o.name == name && (!onScreen || OnScreen(o))).ElementAtOrDefault(n - 1);
		if(found == null)
			throw new ArgumentException("There is no object " + name + (n > 1 ? " " + n : "") + (onScreen ? " on the screen" : ""));
		return found;
	}

	static bool OnScreen(GameObject o)
	{
		Vector3 screen = Camera.main.WorldToScreenPoint(o.transform.position);
		// Only the object's position is tested, not its collider, so an object partly on the
		// screen counts by its position alone.
		return screen.x >= 0 && screen.x <= Screen.width && screen.y >= 0 && screen.y <= Screen.height;
	}

	// A touch on the object: pressed, then released at once or dragged to a world point over ten
	// frames.
	static void Click(GameObject o, Vector3 to, bool drag)
	{
		// The press is aimed at the object's position, but the engine picks the target by raycast,
		// so another collider there with a lower z receives the press instead.
		Vector3 from = o.transform.position;
		Engine.MouseDown(Camera.main.WorldToScreenPoint(from));
		Engine.Frame();
		for(int i = 1; drag && i <= 10; i++)
		{
			// Ten steps of a tenth each, so the last step lands exactly on the target: a drag from
			// x 0 to 10 moves the pointer to 1, 2, and so on up to 10.
			Engine.MouseMove(Camera.main.WorldToScreenPoint(Vector3.Lerp(from, to, i / 10f)));
			Engine.Frame();
		}
		Engine.MouseUp();
		Engine.Frame();
	}

	static void Press(string texture, int n)
	{
		GUIItem button = Engine.Drawn.Where(d => d.kind == "button" && d.text == texture).ElementAtOrDefault(n - 1);
		if(button == null)
			throw new ArgumentException("There is no button " + texture + (n > 1 ? " " + n : ""));
		// Taps the centre of the recorded rect in GUI coordinates, so a rect at x 10 with width
		// 100 is tapped at x 60; the next OnGUI call of that Button sees the tap and returns true.
		Engine.Tap(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
		Engine.Frame();
	}

	static void Key(string name)
	{
		// None is refused because the engine uses it to mean that no key is down this frame.
		if(!Enum.TryParse(name, out KeyCode key) || key == KeyCode.None)
			throw new ArgumentException("There is no key " + name);
		Engine.KeyDown(key);
		Engine.Frame();
	}

	static void Hit(GameObject a, GameObject b, float seconds)
	{
		// Seconds become whole frames of 1/60 s, at least one: 0.5 gives 30 frames, and 0 gives 1.
		int frames = Math.Max(1, (int)Math.Round(seconds / Engine.FrameTime));
		Engine.Touch(a, b, frames);
		Engine.Run(frames * Engine.FrameTime);
	}

	static void Look()
	{
		Console.WriteLine("Scene " + SceneManager.GetActiveScene().buildIndex + ", camera at " + Camera.main.transform.position
			+ ", time scale " + Time.timeScale + ", sound " + (AudioListener.pause ? "muted" : "on"));
		foreach(GameObject o in Engine.Active())
		{
			string line = "  " + o.name + " " + o.transform.position;
			if(o.transform.eulerAngles.z != 0)
				line += " turned " + Math.Round(o.transform.eulerAngles.z) + "°";
			line += ": " + string.Join(", ", o.components.Skip(1).Select(c => c.GetType().Name));
			SpriteRenderer r = o.GetComponent<SpriteRenderer>();
			if(r)
				line += "; sprite " + (r.sprite ? r.sprite.name : "none") + (r.color.Equals(Color.white) ? "" : " " + r.color);
			TextMesh t = o.GetComponent<TextMesh>();
			if(t)
				line += "; text \"" + t.text + "\"";
			Rigidbody body = o.GetComponent<Rigidbody>();
			if(body)
				line += "; velocity " + body.velocity + (body.isKinematic ? ", kinematic" : "") + (body.useGravity ? ", gravity" : "");
			Animator a = o.GetComponent<Animator>();
			if(a && a.triggers.Length > 0)
				line += "; triggers " + string.Join(", ", a.triggers);
			Console.WriteLine(line);
		}
		Console.WriteLine("GUI:");
		foreach(GUIItem d in Engine.Drawn)
			Console.WriteLine("  " + d.kind + " " + d.text + " at " + d.rect);
		Console.WriteLine("PlayerPrefs: " + string.Join(", ", PlayerPrefs.ints.Select(p => p.Key + "=" + p.Value)));
	}
}
