/*
 * Tests that card 69, played as an item and cast on a side-1 ally (card 21), leaves the ally at 1
 * health and adds one card to the graveyard.
 */
using UnityEngine;
using SharpUnit;

public class se069_Test : TestCase{

	private static int CARD_NUMBER = 69;
	private WarriorCard testCard;

	public se069_Test() {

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
	public void TargetAllyIsDamaged() {
		WarriorCard hero1 = new WarriorCard(1, 0);
		GameModel.SetHero(hero1);
		WarriorCard hero2 = new WarriorCard(1, 1);
		GameModel.SetHero(hero2);
		GameModel.AddItem(testCard);
		WarriorCard ally1 = new WarriorCard(21, 1);
		GameModel.AddAlly(ally1);
		testCard.SetTarget(ally1);
		testCard.OnCast();
		// Update(1.0f) moves the target forward so the damage lands before the asserts.
		ally1.Update(1.0f);
		Assert.AreEqual(1,ally1.curHealth);
		Assert.AreEqual(1, GameModel.GraveyardCount());
	}
}
