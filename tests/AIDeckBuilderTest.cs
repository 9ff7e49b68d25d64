// The AI's deck builder (issue 7): opened as the code opens it (GameManager.GetAIDeck), a deck of 30 built and played against.
using System.Collections.Generic;
using SharpUnit;
using UnityEngine;

public class AIDeckBuilderTest : TestCase
{
	public override void TearDown() { Play.Stop(); }

	/// <summary>Opens the AI's deck builder, builds a deck of hero 5 and 29 cards dragged onto it, and PLAYs.</summary>
	static void BuildAndPlay()
	{
		GameManager.GetAIDeck();
		Play.Wait(2);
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

	[Test]
	public void AIDeckKeptOffline()
	{
		Play.NewPlayerOffline("Nishaven");
		Play.Click("OK");
		BuildAndPlay();
		// As after a new launch, only what was stored is left.
		AIDeckBuilder.deckAI = "";
		GameManager.GetAIDeck();
		Play.Wait(3);
		Assert.AreEqual("AIDeckBuilder", Play.Scene());
		Assert.True(Play.Shows("30 cards"));
	}
}
