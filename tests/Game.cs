// Runs the game as the example does: scenes built by the example, frames and input through the host, commands typed.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	// A fresh run, started at the named scene with the given dino, level and saved settings. The per-level flags are
	// left as the last run left them: the scenes' own scripts clear them.
	public static void Begin(string scene, int dino = 1, int level = 1, params (string key, int value)[] prefs)
	{
		Host.Reset();
		StaticVariables.DinoID = dino;
		StaticVariables.LevelCounter = level;
		foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
		Scenes.Register();
		Host.Load(scene);
	}

	// Runs the commands, one a line, and returns what the last one printed.
	public static string Do(params string[] commands)
	{
		string seen = "";
		foreach (string command in commands) seen = Program.Run(command);
		return seen;
	}

	public static GameObject Named(string name) => Host.Named(name);
	public static bool Active(string name) => Host.Named(name).activeInHierarchy;
	public static Vector3 At(string name) => Host.Named(name).transform.position;
	public static int Count(string line) => Host.Lines.Count(l => l == line);
	public static string Scene => Application.loadedLevelName;
}
