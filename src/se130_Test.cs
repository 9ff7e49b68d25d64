/*
 * Tests card 130, which is expected to shuffle the whole graveyard back into the deck.
 */
using UnityEngine;
using SharpUnit;
using Newtonsoft.Json;

public class se130_Test:TestCase{
	public override void SetUp ()
	{
		GameModel.model = new GameModel ();
		testCard = new WarriorCard (CARD_NUMBER, 0);
	}

	public override void TearDown ()
	{
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestOnCast()
	{
		WarriorCard graveyard1 = new WarriorCard (21, 0);
		WarriorCard graveyard2 = new WarriorCard (23, 0);
		GameModel.AddGraveyard (graveyard1);
		GameModel.AddGraveyard (graveyard2);
		GameModel.AddDeck (new WarriorCard (22, 0));
		testCard.OnCast ();

		// The graveyard is expected to be empty after the cast, and the deck to hold 1 + 2 = 3
		// cards.
		Assert.AreEqual (0, GameModel.GraveyardCount ());
		Assert.AreEqual (3, GameModel.DeckCount ());
		// Both graveyard cards must now be in the deck, as the very same instances.
		Assert.True (GameModel.DeckContains (graveyard1));
		Assert.True (GameModel.DeckContains (graveyard2));
	}

	static int CARD_NUMBER = 130;
	WarriorCard testCard;
}
