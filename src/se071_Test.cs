/*
 * Tests that card 71, cast on the enemy hero, takes it from 30 to 26 health after Update(5.0f),
 * and that one card ends up in the graveyard.
 */
using UnityEngine;
using SharpUnit;

public class se071_Test : TestCase{

	private static int CARD_NUMBER = 71;
	private WarriorCard testCard;

	public se071_Test() {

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
	public void TargetIsDamaged() {
		WarriorCard hero1 = new WarriorCard(1, 0);
		GameModel.SetHero(hero1);
		WarriorCard hero2 = new WarriorCard(1, 1);
		GameModel.SetHero(hero2);
		GameModel.AddItem(testCard);

		testCard.SetTarget(hero2);
		testCard.OnCast();
		hero2.Update(5.0f);
		Assert.AreEqual(26,hero2.curHealth);
		Assert.AreEqual(1, GameModel.GraveyardCount());
	}
}
