using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>The player's controls, shared by the start program and the tests.</summary>
public static class Play
{
	/// <summary>A fresh player keeping its PlayerPrefs in the given file.</summary>
	public static void Boot(string prefsFile)
	{
		// Host.Reset runs first, so objects and settings from an earlier boot are gone before the
		// prefs are pointed at the new file.
		Host.Reset();
		PlayerPrefs.FilePath = prefsFile;
		// Reload comes after FilePath is set, so the values read are the given file's and not the
		// previous path's.
		PlayerPrefs.Reload();
		// A fixed seed makes UnityEngine.Random give the same sequence on every boot, so runs and
		// tests repeat exactly.
		UnityEngine.Random.InitState(1);
		// From here on a scene name is resolved by Scenes.Build, so each scene is built in code.
		Host.SceneBuilder = Scenes.Build;
	}

	/// <summary>Loads a scene and runs its start-up (Start, then the delayed set-up such as the panels
	/// that hide themselves), since a player's first touch comes after it.</summary>
	public static void Load(string scene)
	{
		Host.LoadLevel(scene);
		Host.Run(0.1f);
	}

	/// <summary>
	/// Throws ArgumentException, which Command turns into a "? no object named X" line instead of
	/// ending the session.
	/// </summary>
	static GameObject Need(string name)
	{
		GameObject go = Host.Get(name);
		if (go == null) throw new ArgumentException("no object named " + name);
		return go;
	}

	public static void Tap(string name) { Host.Tap(Need(name)); }

	public static void Drag(string name, string target)
	{
		Host.Drag(Need(name), Host.ScreenPoint(Need(target)), 10);
	}

	/// <summary>
	/// The tilt stays in Input.acceleration until the next Tilt; z is always 0.
	/// </summary>
	public static void Tilt(float x, float y) { Input.acceleration = new Vector3(x, y, 0); }

	public static void Wait(float seconds) { Host.Run(seconds); }

	/// <summary>
	/// A missing object gives "NAME: none" rather than an exception, so "show" can test for
	/// absence; each component part appears only when that component is present.
	/// </summary>
	public static string Show(string name)
	{
		GameObject go = Host.Get(name);
		if (go == null) return name + ": none";
		StringBuilder b = new StringBuilder();
		b.Append(name).Append(": ").Append(go.activeInHierarchy ? "active" : "inactive");
		b.Append(" pos ").Append(go.transform.position);
		tk2dBaseSprite s = go.GetComponent<tk2dBaseSprite>();
		if (s != null) b.Append(" sprite ").Append(s.spriteName).Append(" color ").Append(s.color);
		UISprite u = go.GetComponent<UISprite>();
		if (u != null) b.Append(" uisprite ").Append(u.spriteName).Append(u.enabled ? "" : " (off)").Append(" color ").Append(u.color);
		UILabel l = go.GetComponent<UILabel>();
		if (l != null) b.Append(" label \"").Append(l.text).Append("\"").Append(l.enabled ? "" : " (off)");
		UIAnchor a = go.GetComponent<UIAnchor>();
		if (a != null) b.Append(" pixelOffset ").Append(a.pixelOffset);
		if (go.renderer != null) b.Append(" renderer ").Append(go.renderer.enabled ? "on" : "off");
		if (go.collider != null) b.Append(" collider ").Append(go.collider.enabled ? "on" : "off");
		if (go.collider2D != null) b.Append(" collider2D ").Append(go.collider2D.enabled ? "on" : "off");
		return b.ToString();
	}

	public static string Prefs()
	{
		// One "key = value" line a pref; with no prefs the result is empty text.
		return string.Join("\n", PlayerPrefs.Snapshot().Select(kv => kv.Key + " = " + kv.Value).ToArray());
	}

	/// <summary>Runs one command line; returns false on quit.</summary>
	public static bool Command(string line)
	{
		// Repeated spaces make no empty words; a blank line or one starting with "#" is skipped
		// and keeps the session going.
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return true;
		// A missing word throws IndexOutOfRangeException, a bad number FormatException and an
		// unknown object ArgumentException; all three print "? message" and return true. Other
		// exceptions are not caught.
		try
		{
			switch (w[0])
			{
			case "tap": Tap(w[1]); break;
			case "drag": Drag(w[1], w[2]); break;
			case "tilt": Tilt(float.Parse(w[1]), float.Parse(w[2])); break;
			case "wait": Wait(float.Parse(w[1])); break;
			case "load": Load(w[1]); break;
			case "show": Console.WriteLine(Show(w[1])); break;
			case "prefs": Console.WriteLine(Prefs()); break;
			case "quit": return false;
			// An unknown or misspelt command prints the usage and does not quit.
			default: Console.WriteLine("commands: tap NAME, drag NAME TARGET, tilt X Y, wait SECONDS, load SCENE, show NAME, prefs, quit"); break;
			}
		}
		catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
		{
			Console.WriteLine("? " + e.Message);
		}
		return true;
	}
}

/// <summary>The scene files: one builder a scene, found by the scene's name.</summary>
public static partial class Scenes
{
	public static bool Build(string scene)
	{
		// The scene name must match a static method's name exactly, case included, public or not;
		// no such method, or one taking parameters, returns false.
		MethodInfo m = typeof(Scenes).GetMethod(scene, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
		if (m == null || m.GetParameters().Length != 0) return false;
		m.Invoke(null, null);
		return true;
	}
}
