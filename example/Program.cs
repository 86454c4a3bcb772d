// The host's part: starts the game at its first scene, as Unity would, and runs typed commands from standard input,
// one a line. The log prints as it happens; each command then prints what it saw.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.Output = Console.WriteLine;
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string seen = Run(line);
			if (seen != "") Console.WriteLine("> " + seen);
		}
	}

	/// <summary>
	/// Scenes are registered before the first load, because Host.Load takes a scene name and needs
	/// that name registered first.
	/// </summary>
	public static void Start()
	{
		Scenes.Register();
		Host.Load("LoadingScene");
	}

	public static string Run(string line)
	{
		// RemoveEmptyEntries lets runs of spaces count as one. So rest rejoins the arguments with
		// single spaces, and a name typed with double spaces still matches a name with single
		// spaces.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		string rest = string.Join(" ", words.Skip(1));
		try {
			switch (words[0]) {
			case "wait":
				float seconds = Number(words[1]);
				// The wait is rounded to whole frames. For example, 0.5 s at a 0.1 s step runs 5
				// frames, and a wait shorter than half a step runs none.
				for (int i = 0; i < Math.Round(seconds / Host.Step); i++) Host.Frame();
				return $"waited {seconds} s; game time {Time.time:0.##} s in {Application.loadedLevelName}";
			case "click":
				// GameObject.Find matches only objects that are active in the hierarchy, so a
				// hidden button reports as missing.
				GameObject clicked = GameObject.Find(rest);
				if (clicked == null) return "no active object named " + rest;
				Host.Click(clicked);
				return "clicked " + rest + " at " + (Vector2)clicked.transform.position;
			case "press":
				Host.Press(Number(words[1]), Number(words[2]));
				return "pressed at " + (Vector2)Input.mousePosition;
			case "move":
				Host.Move(Number(words[1]), Number(words[2]));
				return "moved to " + (Vector2)Input.mousePosition;
			case "release":
				Host.Release();
				return "released at " + (Vector2)Input.mousePosition;
			case "finger":
				Host.Finger(Number(words[1]), Number(words[2]));
				// The reply depends on Host.TouchScreen. Off a touch platform the second finger is
				// reported as absent.
				return Host.TouchScreen ? $"second finger at ({words[1]}, {words[2]})" : "no second finger off a touch platform";
			case "lift":
				Host.Lift();
				return "second finger lifted";
			case "key":
				Host.Key(Enum.Parse<KeyCode>(words[1]));
				return "key " + words[1];
			case "send":
				// The object name is every word between the command and the last word, and the
				// last word is the method. "send Main Camera LateUpdate" targets "Main Camera".
				string name = string.Join(" ", words.Skip(1).SkipLast(1));
				GameObject receiver = Host.Named(name);
				// With fewer than three words there is no method and name is empty, so the command
				// is refused before SendMessage.
				if (receiver == null || words.Length < 3) return "no object named " + name;
				// SendMessage calls the method on every script of the receiver that has it. A
				// failure inside it is logged, not thrown here.
				receiver.SendMessage(words[^1]);
				return $"sent {words[^1]} to {name}";
			case "load":
				Host.Load(words[1]);
				return "loaded " + words[1];
			case "platform":
				Host.Platform = Enum.Parse<RuntimePlatform>(words[1]);
				return "platform " + Host.Platform;
			case "show":
				GameObject shown = Host.Named(rest);
				return shown == null ? "no object named " + rest : Host.Describe(shown);
			case "prefs":
				return Host.Prefs.Count == 0 ? "no prefs" : string.Join(", ", Host.Prefs.Select(p => p.Key + " = " + p.Value));
			default:
				return "unknown command: " + words[0] + " (wait S, click NAME, press X Y, move X Y, release, finger X Y, lift, key NAME, send NAME METHOD, load SCENE, platform NAME, show NAME, prefs)";
			}
		} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException) {
			return $"can't do \"{line.Trim()}\": {e.Message}";
		}
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse the same whatever the machine's locale.
	/// </summary>
	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);
}
