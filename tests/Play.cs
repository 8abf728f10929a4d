using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs a player's commands through the example from a fresh start, and reads what the game printed and stored.
static class Play
{
	public static List<string> Run(params string[] lines)
	{
		PlayerPrefs.DeleteAll();
		return More(lines);
	}

	// Goes on from the stored prefs as they are, with a new start of the game.
	public static List<string> More(params string[] lines)
	{
		Host.printed.Clear();
		Runner.Setup();
		Runner.Run(lines);
		return Host.printed;
	}

	public static GameObject Obj(string name) { return Host.objects.First(o => o.name == name); }

	public static string Text(string name) { return Obj(name).GetComponentInChildren<TextMesh>().text; }

	public static void Empty()
	{
		PlayerPrefs.DeleteAll();
		Host.Load("Empty");
		Host.printed.Clear();
	}

	public static void Frames(float seconds)
	{
		Runner.Run(new[] { "wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture) });
	}
}
