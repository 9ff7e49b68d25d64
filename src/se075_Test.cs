/*
 * Tests for card 75. GetTargets must return the enemy hero first and then the enemy ally, in that
 * order. Once cast, the card stays attached to the hero and, on turn start, takes 1 health (30 to
 * 29).
 */
using System.Collections.Generic;
using UnityEngine;
using SharpUnit;

public class se075_Test : TestCase{

	private static int CARD_NUMBER = 75;
	private WarriorCard testCard;

	public se075_Test() {

	}

	public override void SetUp () {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown () {
	}

	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestValidTarget() {
		WarriorCard hero = new WarriorCard(1, 1);
		GameModel.SetHero(hero);
		WarriorCard ally1 = new WarriorCard(21, 1);
		GameModel.AddAlly(ally1);
		List<WarriorCard> list = testCard.GetTargets();
		Assert.AreEqual(2,list.Count);
		// Order matters: the checks are by index and by reference.
		Assert.True(list[0] == hero);
		Assert.True(list[1] == ally1);
	}

	[Test]
	public void TestAnimationDone() {
		WarriorCard hero = new WarriorCard(1, 1);
		GameModel.SetHero(hero);
		testCard.SetTarget(hero);
		testCard.OnCast();
		// Update(3.0f) lets the cast finish so the card shows up in the hero's attachedCards.
		hero.Update(3.0f);
		List<WarriorCard> list = hero.attachedCards;
		Assert.AreEqual(1, list.Count);
		Assert.True(list[0] == testCard);
		testCard.OnTurnStart();
		hero.Update(0.1f);
		// A short 0.1-second update is enough for the turn-start damage to apply.
		Assert.AreEqual(29, hero.curHealth);
	}
}
