/*
 * Tests card 141, which is expected to give allies 2 extra attack. The tests cover allies already
 * in play and allies added after the cast. They also check that only one copy may be cast at a
 * time, that the bonus lasts through one EndTurn and that it goes when the card is destroyed.
 */
using UnityEngine;
using SharpUnit;
using Newtonsoft.Json;

public class se141_Test:TestCase{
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
	public void TestCast()
	{
		WarriorCard ally1 = new WarriorCard (26, 0);
		WarriorCard ally2 = new WarriorCard (21, 0);
		GameModel.AddAlly (ally1);
		GameModel.AddAlly (ally2);
		WarriorCard enemy = new WarriorCard (1, 1);
		GameModel.SetHero (enemy);

		Assert.AreEqual (30, enemy.curHealth);
		GameModel.Attack (ally1, enemy);
		// Before the cast, ally1 deals 2 and ally2 deals 3: 30 goes to 28, then to 25.
		Assert.AreEqual (28, enemy.curHealth);
		GameModel.Attack (ally2, enemy);
		Assert.AreEqual (25, enemy.curHealth);

		testCard.OnCast ();

		GameModel.Attack (ally1, enemy);
		// After the cast, the same allies deal 4 and 5: 25 goes to 21, then to 16.
		Assert.AreEqual (21, enemy.curHealth);
		GameModel.Attack (ally2, enemy);
		Assert.AreEqual (16, enemy.curHealth);

		WarriorCard ally3 = new WarriorCard (22, 0);
		GameModel.AddAlly (ally3);
		GameModel.Attack (ally3, enemy);
		// Card 22 is added only after the cast and is still expected to deal 4, taking the enemy
		// from 16 to 12.
		Assert.AreEqual (12, enemy.curHealth);
	}

	[Test]
	public void TestCanCast()
	{
		Assert.True (testCard.CanCast ());
		testCard.OnCast ();

		WarriorCard temp = new WarriorCard (141, 0);
		// Once one 141 has been cast, a new copy is expected to report that it cannot be cast.
		Assert.False (temp.CanCast ());
	}

	[Test]
	public void TestTurnEnd()
	{
		WarriorCard ally1 = new WarriorCard (26, 0);
		WarriorCard ally2 = new WarriorCard (21, 0);
		GameModel.AddAlly (ally1);
		GameModel.AddAlly (ally2);
		// A card is placed in the deck and an allied hero is set before EndTurn is called.
		GameModel.AddDeck (new WarriorCard (1, 1));
		WarriorCard enemy = new WarriorCard (1, 1);
		GameModel.SetHero (enemy);

		Assert.AreEqual (30, enemy.curHealth);
		testCard.OnCast ();
		GameModel.Attack (ally1, enemy);
		Assert.AreEqual (26, enemy.curHealth);
		GameModel.Attack (ally2, enemy);
		Assert.AreEqual (21, enemy.curHealth);

		WarriorCard ally3 = new WarriorCard (1, 0);
		GameModel.SetHero (ally3);
		GameModel.EndTurn ();

		GameModel.Attack (ally1, enemy);
		// After EndTurn, the attacks are expected to be back to 2 and 3: 21 goes to 19, then to
		// 16.
		Assert.AreEqual (19, enemy.curHealth);
		GameModel.Attack (ally2, enemy);
		Assert.AreEqual (16, enemy.curHealth);
	}

	[Test]
	public void TestDestroyed()
	{
		WarriorCard ally1 = new WarriorCard (26, 0);
		WarriorCard ally2 = new WarriorCard (21, 0);
		GameModel.AddAlly (ally1);
		GameModel.AddAlly (ally2);

		Assert.AreEqual (2, ally1.attack);
		Assert.AreEqual (3, ally2.attack);

		GameModel.AddHand (testCard);
		GameModel.Cast (testCard);

		Assert.AreEqual (4, ally1.attack);
		Assert.AreEqual (5, ally2.attack);

		// 99 damage is meant to destroy the card, and the attack values are then expected back at
		// 2 and 3.
		testCard.Damage (99);

		Assert.AreEqual (2, ally1.attack);
		Assert.AreEqual (3, ally2.attack);
	}

	static int CARD_NUMBER = 141;
	WarriorCard testCard;
}
