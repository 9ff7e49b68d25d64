/*
 * Tests card 70 cast on side 0's own hero: after one OnTurnStart, the hero loses 1 health (30 to
 * 29) and the single deck card is drawn, leaving one card in hand.
 */
using UnityEngine;
using SharpUnit;

public class se070_Test : TestCase{

	private static int CARD_NUMBER = 70;
	private WarriorCard testCard;

	public se070_Test() {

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
	public void BloodFrenzyEffect() {
		WarriorCard hero1 = new WarriorCard(1, 0);
		GameModel.SetHero(hero1);
		GameModel.AddItem(testCard);
		WarriorCard card1 = new WarriorCard(21, 0);
		GameModel.AddDeck(card1);
		testCard.SetTarget(hero1);
		testCard.OnCast();
		testCard.OnTurnStart();
		hero1.Update(1.0f);
		Assert.AreEqual(29,hero1.curHealth);
		Assert.AreEqual(1, GameModel.HandCount());
	}
}
