/*
 * Only checks that a card built with number 14 reports card number 14; none of its abilities are
 * exercised.
 */
using SharpUnit;

public class se014_Test : TestCase {

	public se014_Test() { }

	private WarriorCard testCard;
	private static int CARD_NUMBER = 14;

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
}
