// A plain stand-in for the Unity engine: the application, time, input, stored prefs, logging, screen, GUI and resources.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum ScreenOrientation { LandscapeLeft }
	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Application
	{
		public static RuntimePlatform platform;
		public static NetworkReachability internetReachability;

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) { Host.pendingLevel = name; }

		public static void Quit()
		{
			Host.Print("Application quits");
			Host.quit = true;
		}

		public static void OpenURL(string url) { Host.Print("Open URL: " + url); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Host.mouse; } }
		/// <summary>
		/// The button number is ignored, unlike Unity, where each mouse button is separate.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return Host.mouseDown; }
		public static bool GetMouseButton(int button) { return Host.mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return Host.mouseUp; }
		public static int touchCount { get { return Host.touches.Count; } }
		public static Touch GetTouch(int index) { return Host.touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return Host.keysUp.Contains(key); }
		public static bool GetButtonDown(string buttonName) { return Host.buttonsDown.Contains(buttonName); }
	}

	// Kept in memory for the life of the process.
	public static class PlayerPrefs
	{
		public static int GetInt(string key) { object v; return Host.prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetInt(string key, int value) { Host.prefs[key] = value; }
		public static string GetString(string key) { object v; return Host.prefs.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetString(string key, string value) { Host.prefs[key] = value; }
		public static void Save() { }
		public static void DeleteAll() { Host.prefs.Clear(); }
	}

	public static class Debug
	{
		static string last;

		public static void Log(object message)
		{
			string text = "" + message;
			// A message equal to the one just before is not printed, unlike Unity, which logs
			// every call.
			if (text != last) Host.Print(text);
			last = text;
		}

		// The editor's drawing: nothing to draw here.
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
		public static ScreenOrientation orientation;
	}

	public static class GUI
	{
		public static int depth;
		public static void DrawTexture(Rect position, Texture image) { Host.drawn.Add(new KeyValuePair<Rect, Texture>(position, image)); }
	}

	public static class Resources
	{
		// Reads Resources/<path>.png beside the program; the PNG header gives the size.
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file)) return null;
			byte[] png = File.ReadAllBytes(file);
			// The type argument is ignored, so any found file gives a Texture2D, unlike Unity,
			// which loads the requested type.
			return new Texture2D { name = Path.GetFileName(path), width = Big(png, 16), height = Big(png, 20) };
		}

		static int Big(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
	}
}
