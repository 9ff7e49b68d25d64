/*
 * Only checks that a card built with number 26 reports card number 26; nothing else about it is
 * tested.
 */
using SharpUnit;

public class se026_Test : TestCase {

	public se026_Test() { }

	private WarriorCard testCard;
	private static int CARD_NUMBER = 26;

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown() { }

	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
}
