using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Starts the game as a device would and plays a player's input, one command a line (see the README).
public static class Runner
{
	public static void Main()
	{
		Setup();
		Run(Lines());
	}

	static IEnumerable<string> Lines()
	{
		string line;
		while ((line = Console.ReadLine()) != null) yield return line;
	}

	public static void Setup()
	{
		Application.platform = RuntimePlatform.Android;
		Screen.width = 800;
		Screen.height = 480;
		Time.timeScale = 1;
		Host.quit = false;
		Host.scenes["MainMenu"] = Scenes.MainMenu;
		Host.scenes["GamePlay"] = Scenes.GamePlay;
		Host.scenes["Game Over"] = Scenes.GameOver;
		Host.Load("MainMenu");
	}

	public static void Run(IEnumerable<string> lines)
	{
		foreach (string line in lines)
		{
			if (Host.quit) return;
			string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			try
			{
				if (!Do(w)) Host.Print("unknown command: " + line);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				Host.Print("wrong command: " + line);
			}
		}
	}

	static bool Do(string[] w)
	{
		switch (w[0])
		{
		case "tap":
		case "drag":
			GameObject target = GameObject.Find(w[1]);
			if (target == null) return Missing(w[1]);
			bool drag = w[0] == "drag";
			Vector2 at = target.transform.position;
			Vector2 to = drag ? new Vector2(at.x + Number(w[2]), at.y + Number(w[3])) : at;
			int held = drag ? Frames(Number(w[4])) : 0;
			Touch(at, TouchPhase.Began);
			if (drag)
			{
				Touch(to, TouchPhase.Moved);
				for (int i = held; i > 0 && !Host.quit; i--) Touch(to, TouchPhase.Stationary);
			}
			Touch(to, TouchPhase.Ended);
			return true;
		case "back":
			Host.keysDown.Add(KeyCode.Escape);
			Host.Frame();
			Host.keysUp.Add(KeyCode.Escape);
			Host.Frame();
			return true;
		case "hit":
			GameObject cat = Host.objects.FirstOrDefault(o => o.tag == "Goat" && o.activeInHierarchy);
			GameObject[] named = Host.objects.Where(o => o.name == w[1] && o.activeInHierarchy).ToArray();
			int n = w.Length > 2 ? int.Parse(w[2]) : 1;
			if (cat == null) return Missing("cat");
			if (n < 1 || n > named.Length) return Missing(w[1] + " " + n);
			Host.Collide(cat, named[n - 1]);
			Host.Frame();
			return true;
		case "wait":
			for (int i = Frames(Number(w[1])); i > 0 && !Host.quit; i--) Host.Frame();
			return true;
		case "load":
			Application.LoadLevel(string.Join(" ", w.Skip(1)));
			Host.Frame();
			return true;
		case "pref":
			int value;
			if (w[1] == GameConstants.remove_Ads_Preference_Tag) Host.Print("refused: only the store's callback sets " + w[1]);
			else if (int.TryParse(w[2], out value)) PlayerPrefs.SetInt(w[1], value);
			else PlayerPrefs.SetString(w[1], string.Join(" ", w.Skip(2)));
			return true;
		case "prefs":
			foreach (KeyValuePair<string, object> p in Host.prefs.OrderBy(p => p.Key)) Host.Print(p.Key + " = " + p.Value);
			return true;
		case "show":
			GameObject go = Host.objects.FirstOrDefault(o => o.name == w[1]);
			if (go == null) return Missing(w[1]);
			string shown = go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + ", at " + go.transform.position;
			TextMesh text = go.GetComponentInChildren<TextMesh>() ?? go.GetComponent<TextMesh>();
			if (text != null) shown += ", text \"" + text.text + "\"";
			if (go.animation != null) shown += ", playing " + (Host.Playing(go.animation) ?? "nothing");
			if (go.renderer != null) shown += ", renderer " + (go.renderer.enabled ? "on" : "off");
			Host.Print(shown);
			return true;
		}
		return false;
	}

	static bool Missing(string name)
	{
		Host.Print("no object named " + name);
		return true;
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static int Frames(float seconds) { return (int)Math.Round(seconds / Host.step); }

	static void Touch(Vector2 at, TouchPhase phase)
	{
		Host.touches.Add(new Touch { position = at, phase = phase });
		Host.Frame();
	}
}
