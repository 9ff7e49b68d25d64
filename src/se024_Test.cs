/*
 * Checks card 24's summon effect on the graveyard. Summoned with only a card 23 in the graveyard,
 * it moves nothing to the hand. With a card 23, a card 21, a card 181 and another card 23 in the
 * graveyard, a second copy moves card 181 into the hand, leaving three cards in the graveyard.
 */
using SharpUnit;

public class se024_Test : TestCase {

	public se024_Test() { }
	
	private WarriorCard testCard;
	private static int CARD_NUMBER = 24;

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown() { }

	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestMoveDiscardCardToHand() {
		Assert.AreEqual(0, GameModel.GraveyardCount());
		Assert.AreEqual(0, GameModel.HandCount());
		WarriorCard otherCard = new WarriorCard(23, 0);
		GameModel.AddGraveyard(otherCard);
		Assert.AreEqual(1, GameModel.GraveyardCount());
		WarriorCard discardCard = new WarriorCard(24, 0);
		GameModel.AddAlly(discardCard);
		// The graveyard still holds one card and the hand none, so the lone card 23 was not taken
		// and the summoned card did not go to the graveyard.
		Assert.AreEqual(1, GameModel.GraveyardCount());
		Assert.AreEqual(0, GameModel.HandCount());
		
		WarriorCard expected = new WarriorCard(181, 0);
		WarriorCard notExpected = new WarriorCard(21, 0);
		WarriorCard stillDiscardCard = new WarriorCard(23, 0);
		GameModel.AddGraveyard(notExpected);
		GameModel.AddGraveyard(expected);
		GameModel.AddGraveyard(stillDiscardCard);
		Assert.AreEqual(4, GameModel.GraveyardCount());
		Assert.AreEqual(0, GameModel.HandCount());
		
		WarriorCard discardCardTwo = new WarriorCard(24, 0);
		GameModel.AddAlly(discardCardTwo);
		// Only card 181 leaves the graveyard. Card 21, added before it, and the second card 23,
		// added after it, both stay.
		Assert.AreEqual(3, GameModel.GraveyardCount());
		Assert.AreEqual(1, GameModel.HandCount());
		Assert.AreEqual(false, GameModel.GraveyardContains(expected));
		Assert.AreEqual(true, GameModel.HandContains(expected));
	}
}
