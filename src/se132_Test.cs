/*
 * Tests card 132, which returns a targeted card to a hand. It checks that 132 can target cards
 * built for either side when they are added as allies. It checks that an ally with card 129
 * attached comes back to the hand with its buff gone. It also checks that a card taken from the
 * opponent's deck goes back to the enemy hand.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;
using Newtonsoft.Json;

public class se132_Test:TestCase{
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
	public void TestValidTarget()
	{
		WarriorCard card1 = new WarriorCard (21, 0);
		WarriorCard card2 = new WarriorCard (22, 1);
		GameModel.AddAlly (card1);
		GameModel.AddAlly (card2);

		Assert.True (testCard.CanCast ());
		List<WarriorCard> targets = testCard.GetTargets ();
		// Card 22 is built with side 1 but is still added through AddAlly, and it is expected to
		// be offered as a target alongside card1.
		Assert.AreEqual (2, targets.Count);
		Assert.True (targets [0] == card1);
		Assert.True (targets [1] == card2);
	}

	[Test]
	public void TestOnCard()
	{
		WarriorCard itemCard = new WarriorCard (129, 0);
		WarriorCard ally = new WarriorCard (21, 0);
		GameModel.AddAlly (ally);

		itemCard.SetTarget (ally);
		itemCard.OnCast ();

		testCard.SetTarget (ally);
		testCard.OnCast ();

		// The ally is expected to be the only card in hand.
		Assert.True (GameModel.HandCount () == 1);
		Assert.True (GameModel.GetHand (0) == ally);

		// The ally is expected to show 4 for both current and max health, which differs from the 9
		// that 129 gave in its own test.
		Assert.True (ally.curHealth == 4);
		Assert.True (ally.maxHealth == 4);
	}

	[Test]
	public void TestWithStolenCard()
	{
		WarriorCard stealCard = new WarriorCard (21, 1);
		GameModel.AddDeck (stealCard);
		WarriorCard ally = new WarriorCard (1, 0);
		GameModel.SetHero (ally);
		WarriorCard enemy = new WarriorCard (1, 1);
		GameModel.SetHero (enemy);
		WarriorCard itemCard = new WarriorCard (182, 0);
		GameModel.AddItem (itemCard);
		// Before the attack, item 182 is placed for the side-0 hero.
		GameModel.Attack (ally, enemy);

		// After the attack, the side-1 card that sat in the deck is expected in the caster's hand.
		Assert.AreEqual (1, GameModel.HandCount());
		Assert.True(GameModel.HandContains(stealCard));

		GameModel.Cast (stealCard);

		WarriorCard stealableCard = new WarriorCard (132, 0);
		GameModel.AddHand (stealableCard);
		GameModel.Cast (stealableCard);
		stealableCard.SetTarget (stealCard);
		// 132 is put into play through GameModel.Cast, then targeted and cast directly.
		stealableCard.OnCast ();

		// The taken card is expected to leave the caster's hand and reach the enemy hand, the side
		// it was built for.
		Assert.AreEqual (0, GameModel.HandCount ());
		Assert.AreEqual (1, GameModel.EnemyHandCount());
		Assert.True(GameModel.EnemyHandContains(stealCard));
	}

	static int CARD_NUMBER = 132;
	WarriorCard testCard;
}
