/*
 * Checks card 13's ability, which can hold more than one target. The target list holds the enemy
 * hero first and then both enemy allies in the order they were added, whether or not they are
 * damaged. OnTurnStart leaves no chosen targets, and the enemy hero's AI pick is itself. In the
 * damage test, one OnUseAbility call hits every target set before it. StartTargeting then empties
 * the chosen targets for a second use.
 */
using System;
using System.Collections.Generic;

using SharpUnit;

public class se013_Test : TestCase {

	public se013_Test() { }
	private WarriorCard testCard;
	private static int CARD_NUMBER = 13;

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
		GameModel.SetHero(testCard);
	}

	public override void TearDown() { }

	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestValidTargets() {
		
		WarriorCard enemyHero = new WarriorCard(13, 1);
		GameModel.SetHero(enemyHero);
		WarriorCard allyCardOne = new WarriorCard(21, 1);
		allyCardOne.castCost = 2;
		GameModel.AddAlly(allyCardOne);
		WarriorCard allyCardTwo = new WarriorCard(21, 1);
		allyCardTwo.castCost = 2;
		allyCardTwo.Damage(1);
		GameModel.AddAlly(allyCardTwo);
		List<WarriorCard> targets = testCard.GetAbilityTargets();
		// Both allies are listed even though only the second one is damaged, so for this card
		// damage does not decide which cards are targets.
		Assert.AreEqual(3, targets.Count);
		Assert.True(targets[0] == enemyHero);
		Assert.True(targets[1] == allyCardOne);
		Assert.True(targets[2] == allyCardTwo);
		
		testCard.OnTurnStart();
		Assert.AreEqual(0, testCard.NumberOfTargets());
		
		targets.Clear();
		targets.Add(enemyHero.AI_PickBestTarget());
		Assert.AreEqual(1, targets.Count);
		Assert.True(targets[0] == enemyHero);
	}

	[Test]
	public void TestTargetIsDamaged() {
		// At the start the enemy side has no cards and no energy has been set, and in that state
		// the ability is not usable.
		Assert.False(testCard.CanUseAbility());
		WarriorCard enemyHero = new WarriorCard(1, 1);
		GameModel.SetHero(enemyHero);
		WarriorCard allyCardOne = new WarriorCard(21, 1);
		allyCardOne.castCost = 2;
		GameModel.AddAlly(allyCardOne);
		WarriorCard allyCardTwo = new WarriorCard(21, 1);
		allyCardTwo.castCost = 2;
		GameModel.AddAlly(allyCardTwo);
		testCard.shadowEnergy = 10;
		Assert.True(testCard.CanUseAbility());
		testCard.SetTarget(allyCardOne);
		// Two targets are set before a single use. Both allies read 2 health after a 0.1 update,
		// so each chosen target took the effect.
		testCard.SetTarget(allyCardTwo);
		testCard.OnUseAbility(allyCardOne);
		allyCardOne.Update(0.1f);
		allyCardTwo.Update(0.1f);
		Assert.AreEqual(2, allyCardOne.curHealth);
		Assert.AreEqual(2, allyCardTwo.curHealth);
		
		// StartTargeting resets the chosen targets to none, so the second use reaches only the
		// enemy hero, which reads 28 health after its update.
		testCard.StartTargeting();
		Assert.AreEqual(0, testCard.NumberOfTargets());
		
		testCard.SetTarget(enemyHero);
		testCard.OnUseAbility(enemyHero);
		enemyHero.Update(0.1f);
		Assert.AreEqual(28, enemyHero.curHealth);
	}
}
