/*
 * Checks which cards card 12's ability may target and what it does to them. Two enemy allies at
 * full health, one with cast cost 1 and one with cast cost 10, give an empty target list. After
 * the cost-1 ally and the enemy hero each take one damage, only that ally is listed. So neither
 * the undamaged cost-10 ally nor the damaged hero qualifies.
 */
using System;
using System.Collections.Generic;

using SharpUnit;

public class se012_Test : TestCase {

	public se012_Test() { }

	private WarriorCard testCard;
	private static int CARD_NUMBER = 12;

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
		WarriorCard enemyHero = new WarriorCard(1, 1);
		GameModel.SetHero(enemyHero);
		
		WarriorCard allyCardOne = new WarriorCard(21, 1);
		allyCardOne.castCost = 1;
		GameModel.AddAlly(allyCardOne);
		
		WarriorCard allyCardTwo = new WarriorCard(21, 1);
		allyCardTwo.castCost = 10;
		GameModel.AddAlly(allyCardTwo);
		
		List<WarriorCard> targets = testCard.GetAbilityTargets();
		
		Assert.AreEqual(0, targets.Count);
		
		// Both the cheap ally and the hero are damaged here, so the second target count shows that
		// damage alone does not make the hero a target.
		allyCardOne.Damage(1);
		enemyHero.Damage(1);
		
		targets = testCard.GetAbilityTargets();
		
		Assert.AreEqual(1, targets.Count);
		Assert.True(targets[0] == allyCardOne);
	}

	[Test]
	public void TestTargetIsDestroyed() {
		WarriorCard allyCardOne = new WarriorCard(21, 1);
		GameModel.AddAlly(allyCardOne);
		allyCardOne.Damage(1);
		testCard.SetTarget(allyCardOne);
		testCard.OnUseAbility(allyCardOne);
		// The damaged ally reaches 0 health straight from OnUseAbility, with no Update call and no
		// shadow energy set.
		Assert.AreEqual(0, allyCardOne.curHealth);
	}
}
