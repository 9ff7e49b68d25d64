/*
 * Checks card 21's ability. Two enemy allies, each marked able to attack and not exhausted, are
 * both listed as targets in the order they were added. Using the ability with one enemy set as the
 * target sets that enemy's distractedCountdown to 1.
 */
using System;
using System.Collections.Generic;

using SharpUnit;

public class se021_Test : TestCase {

	public se021_Test() { }

	private WarriorCard testCard;
	private static int CARD_NUMBER = 21;

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown() { }

	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
	
	[Test]
	public void TestValidTarget() {
		WarriorCard enemyCardOne = new WarriorCard(21, 1);
		GameModel.AddAlly(enemyCardOne);
		WarriorCard enemyCardTwo = new WarriorCard(21, 1);
		GameModel.AddAlly(enemyCardTwo);
		// Both flags are set by hand on each enemy before the targets are read.
		enemyCardOne.isCanAttack = true;
		enemyCardOne.isExhausted = false;
		enemyCardTwo.isCanAttack = true;
		enemyCardTwo.isExhausted = false;
		List<WarriorCard> targets = testCard.GetAbilityTargets();
		Assert.AreEqual(2, targets.Count);
		Assert.True(targets[0] == enemyCardOne);
		Assert.True(targets[1] == enemyCardTwo);
	}

	[Test]
	public void TestDistractEnemy() {
		WarriorCard enemyCardOne = new WarriorCard(21, 1);
		GameModel.AddAlly(enemyCardOne);
		testCard.SetTarget(enemyCardOne);
		// As elsewhere, the card itself is passed, and the target set just before it is the one
		// that receives the effect.
		testCard.OnUseAbility(testCard);
		Assert.AreEqual(1, enemyCardOne.distractedCountdown);
	}
}
