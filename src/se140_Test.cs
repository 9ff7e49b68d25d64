/*
 * Tests card 140, which needs enough cards in the graveyard to be cast. Four destroyed allies are
 * not enough and a fifth makes it castable. The cast is expected to clear the remaining allies,
 * fill the hand with two cards and raise the hero's max health by 2.
 */
using UnityEngine;
using SharpUnit;
using Newtonsoft.Json;

public class se140_Test:TestCase{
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
	public void TestUse()
	{
		GameModel.AddItem (testCard);
		WarriorCard ally = new WarriorCard (1, 0);
		// The variable holds the hero's health before the cast, which later serves as the base for
		// the max-health check.
		int initHandCount = ally.curHealth;
		GameModel.SetHero (ally);
		WarriorCard corpse1 = new WarriorCard (21, 0);
		WarriorCard corpse2 = new WarriorCard (22, 0);
		WarriorCard corpse3 = new WarriorCard (23, 0);
		WarriorCard corpse4 = new WarriorCard (24, 0);
		WarriorCard corpse5 = new WarriorCard (25, 0);
		GameModel.AddAlly (corpse1);
		GameModel.AddAlly (corpse2);
		GameModel.AddAlly (corpse3);
		GameModel.AddAlly (corpse4);
		GameModel.AddAlly (corpse5);
		corpse1.DestroyCard ();
		corpse2.DestroyCard ();
		corpse3.DestroyCard ();
		corpse4.DestroyCard ();

		GameModel.AddDeck (new WarriorCard(21, 0));
		GameModel.AddDeck (new WarriorCard (21, 0));

		// Each DestroyCard call is expected to put that ally in the graveyard, giving 4 here.
		Assert.AreEqual (4, GameModel.GraveyardCount());
		Assert.False(testCard.CanCast ());

		corpse5.DestroyCard ();

		// Destroying the fifth ally is expected to make the card castable.
		Assert.True (testCard.CanCast ());
		testCard.OnCast ();

		Assert.AreEqual (0, GameModel.AlliesCount ());
		// The deck held exactly two cards, and the hand is expected to hold two afterwards.
		Assert.AreEqual (2, GameModel.HandCount ());
		// The hero's max health is expected to be 2 above its starting health.
		Assert.AreEqual (initHandCount + 2, ally.maxHealth);
	}

	static int CARD_NUMBER = 140;
	WarriorCard testCard;
}
