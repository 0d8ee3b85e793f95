using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as the player does: a level loaded from the start, then typed commands; what
// the game printed comes back.
static class Play
{
	static StringWriter output;

	public static string Start(int level, params string[] commands)
	{
		Player.Reset();
		return Load(level, commands);
	}

	// Loads a level over what is saved, as a new start of the program would.
	public static string Load(int level, params string[] commands)
	{
		output = new StringWriter();
		Console.SetOut(output);
		Player.Start(Levels.Build, level);
		return Do(commands);
	}

	public static string Do(params string[] commands)
	{
		foreach (string c in commands)
		{
			Player.Do(c);
		}
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}

	public static T Find<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}
}
