/*
 * Tests for card 64. The card cannot be cast until card 184 is in play on side 1. Once cast on
 * that item, it stops side 1's hero from attacking.
 */
using UnityEngine;
using SharpUnit;

public class se064_Test : TestCase{

	private static int CARD_NUMBER = 64;
	private WarriorCard testCard;

	public se064_Test() {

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
	public void TestCheckCanCast() {
		Assert.False(testCard.CanCast()); 
		WarriorCard equip1 = new WarriorCard(63, 1);
		GameModel.AddItem(equip1);
		GameModel.SetCurSide(0);
		Assert.AreEqual(1, GameModel.EnemyItemsCount());
		// One enemy item (card 63) is not enough; CanCast turns true only after card 184 is also
		// added for side 1.
		Assert.False(testCard.CanCast()); 
		WarriorCard equip2 = new WarriorCard(184, 1);
		GameModel.SetCurSide(1);
		GameModel.AddItem(equip2);
		GameModel.SetCurSide(0);
		Assert.True(testCard.CanCast()); 
	}

	[Test]
	public void TestCasted() {
		WarriorCard ally1 = new WarriorCard(21, 0);
		GameModel.AddAlly(ally1);
		GameModel.SetCurSide(1);
		WarriorCard hero = new WarriorCard(1, 1);
		GameModel.SetHero(hero);
		// Side 1's hero cannot attack until card 184 has been cast.
		Assert.False(hero.CanAttack());
		WarriorCard equip2 = new WarriorCard(184, 1);
		GameModel.AddHand(equip2);
		GameModel.Cast(equip2);
		Assert.True(hero.CanAttack());
		GameModel.SetCurSide(0);
		testCard.SetTarget(equip2);
		testCard.OnCast();
		GameModel.SetCurSide(1);
		// Update(5.0f) moves time forward on the item so the cast's effect is applied before
		// CanAttack is checked.
		equip2.Update(5.0f);
		Assert.False(hero.CanAttack());
	}

}
