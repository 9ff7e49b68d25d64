// Helpers for the job tests: the example's scene table, the server stand-in started in-process, and the
// commands a user gives (click, tap, type), as the example joins them.
using System.Collections.Generic;
using System.Linq;
using SharpUnit;
using UnityEngine;

public static class Play
{
	public static GameServer server;

	/// <summary>Opens the game at a scene, as the example does; online with a fresh server stand-in on a free port.</summary>
	public static void Start(string scene, bool online = false)
	{
		Stop();
		GameManager.isOffline = !online;
		if (online)
		{
			server = GameServer.Start(0);
			GameManager.url = server.Url;
			GameManager.wocUrl = server.WocUrl;
		}
		Scenes.Install();
		Scenes.Start(scene);
		Host.Run(1);
	}

	public static void Stop()
	{
		if (server != null) server.Stop();
		server = null;
	}

	public static List<string> Screen() { Host.Frame(); return Host.Look(); }
	public static bool Shows(string text) { return Screen().Any(l => l.Contains(text)); }
	public static string Scene() { return Application.loadedLevelName; }

	public static void Click(string text)
	{
		Assert.True(Host.Click(text), "nothing to click: " + text);
		Host.Run(0.5f);
	}

	public static void Tap(string name)
	{
		Assert.True(Host.Tap(name), "nothing to tap: " + name);
		Host.Run(0.5f);
	}

	public static void Type(string text) { Host.Type(text); Host.Frame(); }
	public static void Wait(float seconds) { Host.Run(seconds); }

	/// <summary>The names of the tappable objects on screen whose pictures include the text.</summary>
	public static List<string> Tappable(string picture)
	{
		return Screen().Where(l => l.StartsWith("(") && l.Contains(picture)).Select(l => l.Substring(1, l.IndexOf(':') - 1)).ToList();
	}

	/// <summary>A new player offline (Splash, Play, Choose) with the hero named, on the world map.</summary>
	public static void NewPlayerOffline(string hero)
	{
		Start("Splash");
		Click("btStart");
		Wait(1);
		Type("Tester");
		Click(hero);
		Wait(3);
		Assert.AreEqual("WorldMap", Scene());
	}

	/// <summary>Online, from the splash: the login screen, email and password typed, "Login / Register".</summary>
	public static void Login(string email, string password)
	{
		Click("btLogin");
		Wait(1);
		Type(email);
		Type(password);
		Click("Login / Register");
		Wait(3);
	}

	/// <summary>In the deck builder: taps the first library card and ADDs it, until the deck holds that many.</summary>
	public static void AddCards(int deckSize)
	{
		while (GameManager.GetPlayerDeck().Count < deckSize && DeckCount() < deckSize)
		{
			List<string> lib = Screen().Where(l => l.StartsWith("(lib")).ToList();
			Assert.True(lib.Count > 0, "no library card to add");
			Tap(lib[0].Substring(1, lib[0].IndexOf(':') - 1));
			Click("ADD");
		}
	}

	public static int DeckCount() { return int.Parse(GameObject.Find("lblDeck").GetComponent<UILabel>().text); }
}
