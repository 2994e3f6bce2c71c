/*
 * Drives the game from text commands in place of a player. Boot must come first: it sets the
 * writer that Run, Show and every engine log line use, then builds scene 0 and steps one frame.
 * Run turns each command into Engine pointer, key or load calls and advances the clock through
 * Frames, which halts once the game asks to quit. Pointable and Show look objects up by name and
 * report on the same writer.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Does the Unity player's part: runs frames of 1/60 s, takes typed taps, drags and keys, and
/// prints each log line after the game time.
/// </summary>
public static class Host
{
	static TextWriter output;

	public static void Boot(TextWriter writer)
	{
		// Invariant culture makes float.Parse read "0.5" the same way on every machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		output = writer;
		Engine.Reset();
		Engine.Scenes = Scenes.Table;
		// This is set before Load, so the first line printed is "0.00 level 0".
		Engine.Logged = line => output.WriteLine(Number(Time.time) + " " + line);
		Engine.Load(0);
		Engine.Step();
	}

	/// <summary>Runs one command; false once the host is to end.</summary>
	public static bool Run(string command)
	{
		string[] words = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		GameObject target;
		// The key is the command name plus the word count, so "drag pan 1 2" selects "drag/4", and
		// a wrong count falls through to the unknown-command line.
		switch (words[0] + "/" + words.Length)
		{
			case "wait/2":
				// Seconds become frames, rounded: "wait 0.5" runs 30 frames, and "wait 0.01" gives
				// 0.6, which rounds to 1.
				Frames((int)Math.Round(float.Parse(words[1]) * Engine.FramesPerSecond));
				break;
			case "click/2":
				if ((target = Pointable(words[1])) == null) break;
				Engine.PointerDown(target);
				Frames(1);
				Engine.PointerUp();
				Frames(1);
				break;
			case "drag/4":
				if ((target = Pointable(words[1])) == null) break;
				Vector3 start = target.transform.position;
				float x = float.Parse(words[2]), y = float.Parse(words[3]);
				Engine.PointerDown(target);
				Frames(1);
				for (int i = 1; i <= 10; i++)
				{
					// Ten even steps run from the object's start to (x, y), one frame each: going
					// from x 0 to 5, the pointer visits 0.5, 1.0, ... 5.0.
					Engine.PointerMove(start.x + (x - start.x) * i / 10, start.y + (y - start.y) * i / 10);
					Frames(1);
				}
				Engine.PointerUp();
				Frames(1);
				break;
			case "key/2" when words[1] == "escape":
				Engine.KeyUp(KeyCode.Escape);
				Frames(1);
				break;
			case "load/2":
				Engine.Load(int.Parse(words[1]));
				break;
			case "show/2":
				Show(words[1]);
				break;
			case "quit/1":
				return false;
			default:
				output.WriteLine("unknown command: " + command);
				break;
		}
		return !Engine.Quitting;
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.Quitting; i++)
			Engine.Step();
	}

	/// <summary>The object of that name, if there is one.</summary>
	static GameObject Found(string name)
	{
		GameObject target = GameObject.Find(name);
		if (target == null) output.WriteLine("no object " + name);
		return target;
	}

	/// <summary>The object of that name, if it is in the camera's view.</summary>
	static GameObject Pointable(string name)
	{
		GameObject target = Found(name);
		if (target == null) return null;
		Vector3 screen = Camera.main.WorldToScreenPoint(target.transform.position);
		// The screen spans world x -6.4 to 6.4 and y -3.6 to 3.6, so an object parked at x 9 is
		// refused.
		if (screen.x < 0 || screen.x > Camera.Width || screen.y < 0 || screen.y > Camera.Height)
		{
			output.WriteLine(name + " is off-screen");
			return null;
		}
		return target;
	}

	static void Show(string name)
	{
		GameObject target = Found(name);
		if (target == null) return;
		Transform transform = target.transform;
		tk2dSprite sprite = target.GetComponent<tk2dSprite>();
		string line = name + " at (" + Number(transform.position.x) + ", " + Number(transform.position.y) + ") scale ("
			+ Number(transform.localScale.x) + ", " + Number(transform.localScale.y) + ") angle " + Number(transform.localEulerAngles.z)
			+ " alpha " + Number(sprite == null ? 1f : sprite.color.a);
		if (sprite != null) line += " sprite " + sprite.CurrentSprite;
		tk2dTextMesh text = target.GetComponent<tk2dTextMesh>();
		if (text != null) line += " text " + text.text;
		if (transform.childCount > 0) line += " children " + transform.childCount;
		tk2dButton button = target.GetComponent<tk2dButton>();
		if (button != null) line += " button " + (button.enabled ? "on" : "off");
		output.WriteLine(line);
	}

	static string Number(float value)
	{
		string text = value.ToString("0.00", CultureInfo.InvariantCulture);
		// Without this, a value such as -0.001 would print as "-0.00".
		return text == "-0.00" ? "0.00" : text;
	}
}
