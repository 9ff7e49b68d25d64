/*
 * Checks card 20's ability targets and its damage. The target list holds three entries: the enemy
 * hero and two enemy allies. Once one ally has taken 2 damage, the AI picks that ally. In the
 * damage test both enemy allies are set as targets after StartTargeting empties the list. One use,
 * followed by a 4.0 update on each ally, leaves both at 1 health.
 */
using System;
using System.Collections.Generic;

using SharpUnit;

public class se020_Test : TestCase {

	public se020_Test() { }

	private WarriorCard testCard;
	private static int CARD_NUMBER = 20;

	public override void SetUp() {
		GameModel.model = new GameModel();
		// This card is never set as hero in these tests.
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown() { }

	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestValidTargets() {
		WarriorCard enemyHero = new WarriorCard(20, 1);
		GameModel.SetHero(enemyHero);
		WarriorCard allyCardOne = new WarriorCard(21, 1);
		GameModel.AddAlly(allyCardOne);
		WarriorCard allyCardTwo = new WarriorCard(21, 1);
		GameModel.AddAlly(allyCardTwo);
		List<WarriorCard> targets = testCard.GetAbilityTargets();
		Assert.AreEqual(3, targets.Count);
		allyCardTwo.Damage(2, 0.0f);
		// After 2 damage, allyCardTwo is the only damaged card among the three targets, and the AI
		// prefers it over the undamaged ally and the hero.
		Assert.True(testCard.AI_PickBestTarget() == allyCardTwo);
	}

	[Test]
	public void TestTargetIsDamged() {
		testCard.StartTargeting();
		Assert.AreEqual(0, testCard.NumberOfTargets());
		WarriorCard allyCardOne = new WarriorCard(21, 1);
		GameModel.AddAlly(allyCardOne);
		WarriorCard allyCardTwo= new WarriorCard(21, 1);
		GameModel.AddAlly(allyCardTwo);
		testCard.SetTarget(allyCardOne);
		testCard.SetTarget(allyCardTwo);
		// The argument passed is the card itself, yet both set targets are hit, so the effect
		// follows the set targets rather than the argument.
		testCard.OnUseAbility(testCard);
		allyCardOne.Update(4.0f);
		allyCardTwo.Update(4.0f);
		Assert.AreEqual(1, allyCardOne.curHealth);
		Assert.AreEqual(1, allyCardTwo.curHealth);
	}
}
