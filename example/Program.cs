/*
 * Drives a build scene from the console. Start registers the scenes, loads the one named or
 * numbered on the command line and runs a frame. Run then turns each typed command into Engine
 * calls that queue a click or key, advance frames, destroy objects or list what is drawn. Both
 * Start and Run return only the log lines added since the last call, counted by the shared printed
 * field. Main loops until Engine.quit is set, input ends or "quit" is typed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// Does Unity's part: loads a build scene, then turns typed commands into the player's input.
public static class Shell
{
	static int printed;

	public static string Start(string scene)
	{
		Scenes.Register();
		int index;
		// An argument that parses as an integer loads by build index, any other by scene name, so
		// "2" loads the third registered scene.
		Engine.LoadLevel(int.TryParse(scene, out index) ? (object)index : scene);
		Engine.Frame();
		return NewLines(new List<string>());
	}

	public static string Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string argument = words.Length > 1 ? words[1] : "";
		List<string> output = new List<string>();
		KeyCode key;
		float seconds;
		// A click only succeeds for a button drawn in the last frame's screen, so it has to follow
		// a frame that showed that button.
		if (words[0] == "click" && !Engine.Click(argument))
		{
			output.Add("no button \"" + argument + "\" on the screen");
		}
		else if (words[0] == "click")
		{
			Step();
		}
		else if (words[0] == "key" && Enum.TryParse(argument, out key))
		{
			Engine.Press(key);
			Step();
		}
		else if (words[0] == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
		{
			Engine.Run(seconds);
		}
		else if (words[0] == "destroy")
		{
			foreach (GameObject go in Engine.activeObjects)
			{
				// Every active object whose name or tag equals the argument is destroyed, not just
				// the first match.
				if (go.name == argument || go.tag == argument)
				{
					UnityEngine.Object.DestroyImmediate(go);
				}
			}
		}
		else if (words[0] == "show")
		{
			output.AddRange(Engine.screen);
		}
		else if (words[0] == "objects")
		{
			foreach (GameObject go in Engine.activeObjects)
			{
				Animation animation = go.GetComponent<Animation>();
				AudioSource audio = go.GetComponent<AudioSource>();
				output.Add(go.name + " [" + go.tag + "] " + go.transform.position
					+ (animation != null && animation.playing != null ? " animation " + animation.playing : "")
					+ (audio != null && audio.isPlaying ? " audio " + audio.playing.name : ""));
			}
		}
		else if (words[0] != "quit")
		{
			output.Add("commands: click STYLE, key KEY (Escape, A, N), wait SECONDS, destroy NAME, show, objects, quit");
		}
		return NewLines(output);
	}

	// The frame that takes the input, and one that shows what it did.
	static void Step()
	{
		Engine.Frame();
		Engine.Frame();
	}

	// The new log lines, a line said again and again collapsed, as Unity's console does.
	static string NewLines(List<string> output)
	{
		// With new log lines a, a, b, this adds "a (x2)" and then "b". count grows while the next
		// line repeats and returns to 1 after each added line. printed persists across calls, so
		// lines already returned are never repeated.
		for (int count = 1; printed < Engine.log.Count; printed++, count++)
		{
			if (printed + 1 == Engine.log.Count || Engine.log[printed + 1] != Engine.log[printed])
			{
				output.Add(Engine.log[printed] + (count > 1 ? " (x" + count + ")" : ""));
				count = 0;
			}
		}
		return string.Join(Environment.NewLine, output);
	}

	public static void Main(string[] args)
	{
		Console.WriteLine(Start(args.Length > 0 ? args[0] : "0"));
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			string output = Run(line);
			if (output.Length > 0)
			{
				Console.WriteLine(output);
			}
		}
	}
}
