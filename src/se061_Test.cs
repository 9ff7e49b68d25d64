/*
 * Tests for card 61, which, once cast, limits side 1's attack targets to one for a number of
 * turns. A fresh GameModel with two side-0 allies and a hero for each side is built before every
 * test. The tests then count GetAttackTargets while turns pass, while new allies arrive and after
 * the card is killed.
 */
using UnityEngine;
using SharpUnit;

public class se061_Test : TestCase{

	private static int CARD_NUMBER = 61;
	private WarriorCard testCard;

	public se061_Test() {

	}

	/// <summary>
	/// GameModel.model is static, so it is replaced here to keep state from leaking between tests.
	/// </summary>
	public override void SetUp () {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
		WarriorCard warriorCard1 = new WarriorCard(26, 0);
		WarriorCard warriorCard2 = new WarriorCard(26, 0);
		GameModel.AddAlly(warriorCard1);
		GameModel.AddAlly(warriorCard2);
		WarriorCard warriorCard3 = new WarriorCard(1, 0);
		GameModel.SetHero(warriorCard3);
		WarriorCard warriorCard4 = new WarriorCard(1, 1);
		GameModel.SetHero(warriorCard4);
	}

	public override void TearDown () {
	}

	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestCantBeAttacked() {
		GameModel.SetCurSide(1);
		// Before the cast, side 1 sees three targets: side 0's hero and its two allies.
		Assert.AreEqual(3, GameModel.GetAttackTargets(false).Count);
		GameModel.SetCurSide(0);
		testCard.OnCast();
		GameModel.SetCurSide(1);
		Assert.AreEqual(1, GameModel.GetAttackTargets(false).Count);
		// After two EndTurn calls the limit still holds; after four it has lapsed and all three
		// targets return.
		GameModel.EndTurn();
		GameModel.EndTurn();
		Assert.AreEqual(1, GameModel.GetAttackTargets(false).Count);
		GameModel.EndTurn();
		GameModel.EndTurn();
		Assert.AreEqual(3, GameModel.GetAttackTargets(false).Count);
	}

	[Test]
	public void TestNewAllySummoned() {
		// An ally added while the effect is active does not raise the count above one.
		testCard.OnCast();
		GameModel.SetCurSide(1);
		Assert.AreEqual(1, GameModel.GetAttackTargets(false).Count);
		WarriorCard warriorCard1 = new WarriorCard(26, 0);
		GameModel.AddAlly(warriorCard1);
		Assert.AreEqual(1, GameModel.GetAttackTargets(false).Count);
	}

	[Test]
	public void TestDestroyed() {
		testCard.OnCast();
		GameModel.SetCurSide(1);
		Assert.AreEqual(1, GameModel.GetAttackTargets(false).Count);
		// OnKilled ends the effect at once, restoring all three targets.
		testCard.OnKilled();
		Assert.AreEqual(3, GameModel.GetAttackTargets(false).Count);
	}

}
