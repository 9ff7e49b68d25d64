using SharpUnit;

public class se030_Test : TestCase
{
	static int CARD_NUMBER = 30;
	WarriorCard testCard;

	public se030_Test()
	{
	}

	public override void SetUp()
	{
		// A fresh model per test keeps state from other tests out of the static GameModel calls.
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestSetup()
	{
		// Only confirms the constructor stores the card number.
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
}
