/*
 * Tests that card 73, cast on a side-1 ally, leaves it at 3 health after one OnTurnStart and a
 * 2-second update.
 */
using UnityEngine;
using SharpUnit;

public class se073_Test : TestCase{

	private static int CARD_NUMBER = 73;
	private WarriorCard testCard;

	public se073_Test() {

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
	public void TargetIsPoisoned() {
		WarriorCard hero1 = new WarriorCard(1, 0);
		GameModel.SetHero(hero1);
		WarriorCard hero2 = new WarriorCard(1, 1);
		GameModel.SetHero(hero2);
		GameModel.AddItem(testCard);
		WarriorCard ally1 = new WarriorCard(21, 1);
		GameModel.AddAlly(ally1);

		testCard.SetTarget(ally1);
		testCard.OnCast();
		testCard.OnTurnStart();
		ally1.Update(2.0f);
		Assert.AreEqual(3,ally1.curHealth);
	}

}
