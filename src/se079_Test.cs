/*
 * Tests for card 79. GetTargets must list the enemy hero and all four enemy allies of different
 * cards, in the order they were added, one of them already damaged. A cast on two allies whose
 * castCost is set to 2 must leave each at 2 health. CanCast depends on shadowEnergy being raised
 * to 10 first.
 */
using System.Collections.Generic;
using UnityEngine;
using SharpUnit;

public class se079_Test : TestCase{

	private static int CARD_NUMBER = 79;
	private WarriorCard testCard;

	public se079_Test() {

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
	public void TestValidTargets() {
		WarriorCard hero = new WarriorCard(13, 1);
		GameModel.SetHero(hero);
		WarriorCard ally1 = new WarriorCard(22, 1);
		GameModel.AddAlly(ally1);
		WarriorCard ally2 = new WarriorCard(29, 1);
		WarriorCard ally3 = new WarriorCard(23, 1);
		WarriorCard ally4 = new WarriorCard(21, 1);
		// ally3 is damaged before it is added and still appears in the target list.
		ally3.Damage(1);
		GameModel.AddAlly(ally2);
		GameModel.AddAlly(ally3);
		GameModel.AddAlly(ally4);
		List<WarriorCard> list = testCard.GetTargets();
		Assert.AreEqual(5,list.Count);
		Assert.True(list[0] == hero);
		Assert.True(list[1] == ally1);
		Assert.True(list[2] == ally2);
		Assert.True(list[3] == ally3);
		Assert.True(list[4] == ally4);
	}

	[Test]
	public void TestTargetIsDamaged() {
		WarriorCard hero = new WarriorCard(1, 1);
		GameModel.SetHero(hero);

		WarriorCard ally1 = new WarriorCard(21, 1);
		// castCost is overridden to 2 on each ally before it is added.
		ally1.castCost = 2;
		GameModel.AddAlly(ally1);
		WarriorCard ally2 = new WarriorCard(21, 1);
		ally2.castCost = 2;
		GameModel.AddAlly(ally2);
		// Without this shadowEnergy value the CanCast check that follows is not expected to pass.
		testCard.shadowEnergy = 10;
		Assert.True(testCard.CanCast()); 

		testCard.SetTarget(ally1);
		// Two SetTarget calls give the cast two targets, and both are checked below.
		testCard.SetTarget(ally2);
		testCard.OnCast();
		// Each ally is updated for 4 seconds so the damage resolves before its health is read.
		ally1.Update(4.0f);
		ally2.Update(4.0f);
		Assert.AreEqual(2,ally1.curHealth);
		Assert.AreEqual(2,ally2.curHealth);
	}

}
