/*
 * Tests for card 62, which attaches to side 0's hero and changes how much damage that hero deals.
 * Setup gives side 0 a hero (card 1). One test checks that a second copy cannot be cast once one
 * is attached. The others check the damage from an attack on a side-1 ally, with and without a
 * later ability from a side-1 hero (card 7).
 */
using UnityEngine;
using SharpUnit;

public class se062_Test : TestCase{

	private static int CARD_NUMBER = 62;
	private WarriorCard testCard;

	public se062_Test() {

	}

	public override void SetUp () {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
		WarriorCard warriorCard3 = new WarriorCard(1, 0);
		GameModel.SetHero(warriorCard3);
	}

	public override void TearDown () {
	}

	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestCastable() {
		Assert.True(testCard.CanCast());
		WarriorCard warriorCard1 = new WarriorCard(62, 0);
		// Once one copy sits in the hero's attachedCards, CanCast on the other copy turns false.
		warriorCard1.OnCast();
		Assert.AreEqual(1, GameModel.GetHero().attachedCards.Count);
		Assert.False(testCard.CanCast());
	}

	[Test]
	public void TestDamaged() {
		testCard.OnCast();
		WarriorCard warriorCard1 = new WarriorCard(46, 1);
		GameModel.AddAlly(warriorCard1);

		WarriorCard warriorCard2 = new WarriorCard(184, 0);
		GameModel.AddItem(warriorCard2);

		GameModel.Attack(GameModel.GetHero(), warriorCard1);

		// With card 184 in play as an item, one attack leaves the ally at 3 health.
		Assert.AreEqual(3, warriorCard1.curHealth);
	}

	[Test]
	public void TestDestroyed() {
		testCard.OnCast();
		WarriorCard warriorCard1 = new WarriorCard(46, 1);
		GameModel.AddAlly(warriorCard1);

		WarriorCard warriorCard2 = new WarriorCard(184, 0);
		GameModel.AddItem(warriorCard2);

		GameModel.Attack(GameModel.GetHero(), warriorCard1);

		Assert.AreEqual(3, warriorCard1.curHealth);

		WarriorCard warriorCard3 = new WarriorCard(7, 1);
		GameModel.SetHero(warriorCard3);
		warriorCard3.SetTarget(GameModel.GetHero());
		// After card 7's ability is used on the hero, the same attack leaves the ally at 2 instead
		// of 3.
		warriorCard3.OnUseAbility(null);
		GameModel.Attack(GameModel.GetHero(), warriorCard1);

		Assert.AreEqual(2, warriorCard1.curHealth);
	}

}
