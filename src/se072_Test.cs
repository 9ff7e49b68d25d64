/*
 * Tests card 72, which stops a side-1 ally from both attacking and defending. The block lasts
 * through two OnTurnStart calls and is lifted after the third. SetExhausted(false) is needed first
 * so that CanAttack is true before the cast and the change can be seen.
 */
using UnityEngine;
using SharpUnit;

public class se072_Test : TestCase{

	private static int CARD_NUMBER = 72;
	private WarriorCard testCard;

	public se072_Test() {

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
	public void TargetIsFreezed() {
		WarriorCard hero1 = new WarriorCard(1, 0);
		GameModel.SetHero(hero1);
		WarriorCard hero2 = new WarriorCard(1, 1);
		GameModel.SetHero(hero2);
		WarriorCard ally1 = new WarriorCard(21, 1);
		GameModel.AddAlly(ally1);
		GameModel.SetCurSide(1);
		ally1.SetExhausted(false);
		// Both checks must start true for the later false results to be caused by the cast.
		Assert.AreEqual(true, ally1.CanAttack());
		Assert.AreEqual(true, ally1.CanDefend());
		testCard.SetTarget(ally1);
		testCard.OnCast();
		Assert.AreEqual(false, ally1.CanAttack());
		Assert.AreEqual(false, ally1.CanDefend());
		testCard.OnTurnStart();
		testCard.OnTurnStart();
		testCard.OnTurnStart();
		// After three OnTurnStart calls on the card both abilities return.
		Assert.AreEqual(true, ally1.CanAttack());
		Assert.AreEqual(true, ally1.CanDefend());
	}
}
