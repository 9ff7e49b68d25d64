/*
 * Tests for card 66, which hides the ally it is cast on from the enemy's attack targets. ItemUsing
 * counts side 1's targets before the cast, during it and after the attachment is removed.
 * TestWithMindControl runs a side-1 copy across turns together with card 126, checking the count
 * after each step.
 */
using System.Collections.Generic;
using UnityEngine;
using SharpUnit;

public class se066_Test : TestCase{

	private static int CARD_NUMBER = 66;
	private WarriorCard testCard;

	public se066_Test() {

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
	public void ItemUsing() {
		WarriorCard hero1 = new WarriorCard(2, 0);
		GameModel.SetHero(hero1);
		WarriorCard hero2 = new WarriorCard(3, 1);
		GameModel.SetHero(hero2);
		WarriorCard ally1 = new WarriorCard(31, 0);
		WarriorCard ally2 = new WarriorCard(21, 0);
		WarriorCard ally3 = new WarriorCard(21, 1);
		GameModel.AddAlly(ally1);
		GameModel.AddAlly(ally2);
		GameModel.AddAlly(ally3);
		GameModel.SetCurSide(1);
		// Side 0's hero and its two allies (ally1, ally2) give side 1 three targets.
		Assert.AreEqual(3,GameModel.GetAttackTargets(false).Count);
		testCard.SetTarget(ally1);
		testCard.OnCast();
		// ally1 drops out of the list while card 66 is attached to it.
		Assert.AreEqual(2,GameModel.GetAttackTargets(false).Count);
		ally1.RemoveAttachCards();
		Assert.AreEqual(3,GameModel.GetAttackTargets(false).Count);
	}

	[Test]
	public void TestWithMindControl() {
		WarriorCard hero1 = new WarriorCard(1, 1);
		GameModel.SetHero(hero1);
		WarriorCard ally1 = new WarriorCard(21, 1);
		WarriorCard ally2 = new WarriorCard(21, 1);
		WarriorCard ally3 = new WarriorCard(21, 1);
		WarriorCard ally4 = new WarriorCard(21, 0);
		GameModel.AddAlly(ally1);
		GameModel.AddAlly(ally2);
		GameModel.AddAlly(ally3);
		GameModel.AddAlly(ally4);
		// ally4 is un-exhausted by hand so the board state does not depend on summoning rules.
		ally4.SetExhausted(false);
		List<WarriorCard> targets = GameModel.GetAttackTargets(false);
		// From side 0, the four targets are side 1's hero and its three allies.
		Assert.AreEqual(4,targets.Count);
		GameModel.EndTurn();
		WarriorCard cast2TheUsed = new WarriorCard(CARD_NUMBER, 1);
		GameModel.AddHand(cast2TheUsed);
		// Cast is followed by an explicit OnCast after SetTarget, so the effect is applied to
		// ally1.
		GameModel.Cast(cast2TheUsed);
		cast2TheUsed.SetTarget(ally1);
		cast2TheUsed.OnCast();
		Assert.AreEqual(1,ally1.attachedCards.Count);
		GameModel.EndTurn();

		targets = GameModel.GetAttackTargets(false);
		// Once the turn comes back to side 0, the count is two rather than four.
		Assert.AreEqual(2,targets.Count);
		WarriorCard cast1TheUsed = new WarriorCard(126, 0);
		GameModel.AddHand(cast1TheUsed);
		GameModel.Cast(cast1TheUsed);
		cast1TheUsed.SetTarget(ally1);
		cast1TheUsed.OnCast();
		// Update(3.0f) lets card 126's cast finish on ally1; after it, the count rises to three.
		ally1.Update(3.0f);
		targets = GameModel.GetAttackTargets(false);
		Assert.AreEqual(3,targets.Count);
	}

}
