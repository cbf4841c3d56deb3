using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using UnityEngine;
using Xunit;

/// <summary>A fresh player for each test, with its own PlayerPrefs file, talking to the game-server
/// stand-in started in-process.</summary>
public class GameFixture : IDisposable
{
	static GameServer server;
	readonly string prefs = Path.GetTempFileName();

	public GameFixture()
	{
		if (server == null)
		{
			server = new GameServer(0);
			server.Start();
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.Port);
		}
		File.Delete(prefs);
		Play.Boot(prefs);
	}

	public void Dispose() { File.Delete(prefs); }

	/// <summary>What the game logs while play runs.</summary>
	public static List<string> Log(Action play)
	{
		List<string> lines = new List<string>();
		Action<string> sink = Debug.Sink;
		Debug.Sink = lines.Add;
		try { play(); } finally { Debug.Sink = sink; }
		return lines;
	}

	public static string Pref(string key) { return PlayerPrefs.GetString(key); }

	public static string Sprite(string name) { return Host.Get(name).GetComponent<tk2dSprite>().spriteName; }

	/// <summary>With the door's lamp lit, opens the door and taps the clear object.</summary>
	public static void Clear()
	{
		Assert.Equal("lamp_ok", Sprite("DoorLamp"));
		Play.Tap("DoorClose");
		Play.Wait(2);
		Play.Tap("ClearObj");
	}
}

[CollectionDefinition("game", DisableParallelization = true)]
public class GameCollection { }
