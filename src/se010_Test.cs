/*
 * Checks card 10's special case. The current side is set to the card's owner and one card is put
 * in the deck; after OnSpecialCase, the hand holds exactly one card.
 */
using SharpUnit;

public class se010_Test : TestCase {

	public se010_Test() { }

	private WarriorCard testCard;
	private static int CARD_NUMBER = 10;

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
		GameModel.SetHero(testCard);
	}

	public override void TearDown() { }

	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void DrawACard() {
		GameModel.SetCurSide(testCard.ownerSide);
		WarriorCard deckCard = new WarriorCard(21, 0);
		GameModel.AddDeck(deckCard);
		testCard.OnSpecialCase();
		Assert.AreEqual(1, GameModel.HandCount());
	}
}
