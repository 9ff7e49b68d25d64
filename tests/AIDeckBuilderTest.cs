// The AI's deck builder: opened as the code opens it (GameManager.GetAIDeck), a deck of 30 built and played against.
using System.Collections.Generic;
using SharpUnit;
using UnityEngine;

public class AIDeckBuilderTest : TestCase
{
	public override void TearDown()
	{
		Play.Stop();
		if (PlayerPrefs.file != null) System.IO.File.Delete(PlayerPrefs.file);
		PlayerPrefs.file = null;
	}

	/// <summary>In the AI's deck builder, builds a deck of hero 5 and 29 cards dragged onto it, and PLAYs.</summary>
	static void BuildAndPlay()
	{
		Assert.AreEqual("AIDeckBuilder", Play.Scene());
		Play.Tap("Card 5");
		Play.Click("ADD");
		Play.Wait(1);
		for (int i = 0; i < 60 && !Play.Shows("30 cards"); i++)
		{
			List<string> cards = Play.Tappable("woc");
			Host.Drag(cards[cards.Count - 1], "Card 5");
			Play.Wait(0.5f);
		}
		Play.Click("PLAY");
		Play.Wait(3);
	}

	[Test]
	public void AIDeckSavedOnServerAndPlayedAgainst()
	{
		DeckBuilderTest.NewPlayerOnline("ai@test");
		GameManager.GetAIDeck();
		Play.Wait(2);
		BuildAndPlay();
		Assert.AreEqual("Gameplay", Play.Scene());
		Assert.True(Gameplay.Instance.controllers[1] is AIController);
		List<int> deck = GameManager.GetEnemyDeck();
		Assert.AreEqual(30, deck.Count);
		Assert.AreEqual(5, deck[0]);
		Assert.AreEqual(string.Join(",", deck), PlayerPrefs.GetString("AIDeck"));

		// The server hands the deck back to the builder.
		PlayerPrefs.DeleteKey("AIDeck");
		GameManager.GetAIDeck();
		Play.Wait(3);
		Assert.AreEqual("AIDeckBuilder", Play.Scene());
		Assert.True(Play.Shows("30 cards"));
		Assert.AreEqual(0, Host.errors.Count);
	}

	/// <summary>The example's start "AIDeckBuilder" offline: Splash, Start, and the builder where the world map is reached.</summary>
	static void StartAIDeckBuilder()
	{
		AIDeckBuilder.deckAI = "";
		Scenes.openAIDeckBuilder = true;
		Play.Start("Splash");
		Play.Click("btStart");
		Play.Wait(1);
	}

	[Test]
	public void AIDeckKeptAcrossStarts()
	{
		// The player's settings are kept in a file from start to start (PREFS), saved as the example saves them on exit.
		PlayerPrefs.file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid() + ".prefs");
		StartAIDeckBuilder();
		Play.Type("Tester");
		Play.Click("Nishaven");
		Play.Wait(4);
		BuildAndPlay();
		Assert.AreEqual("Gameplay", Play.Scene());
		PlayerPrefs.Save();
		// The next start: the builder shows the deck stored by the first.
		StartAIDeckBuilder();
		Play.Wait(4);
		Assert.AreEqual("AIDeckBuilder", Play.Scene());
		Assert.True(Play.Shows("30 cards"));
	}

	[Test]
	public void HeroDroppedBackOnTheDeckStays()
	{
		StartAIDeckBuilder();
		Play.Type("Tester");
		Play.Click("Nishaven");
		Play.Wait(4);
		Play.Tap("Card 5");
		Play.Click("ADD");
		Play.Wait(1);
		Host.Drag("Card 21", "Card 5");
		Play.Wait(1);
		// The deck's hero, dropped within the deck, goes back to its place and the deck stays.
		Host.Drag("Card 5", "Card 21");
		Play.Wait(1);
		Assert.True(Play.Shows("2 cards"));
	}
}
