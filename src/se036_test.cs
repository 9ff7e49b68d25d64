using SharpUnit;

public class se036_Test : TestCase
{
	static int CARD_NUMBER = 36;
	WarriorCard testCard;

	public se036_Test()
	{
	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestReceiveDamage()
	{
		GameModel.AddAlly(testCard);
		WarriorCard ally = new WarriorCard(21,1);
		GameModel.AddAlly(ally);
		GameModel.Attack(ally, testCard);
		// For example, if the attacker's attack is 3, curHealth ends at maxHealth minus 1.
		Assert.AreEqual(testCard.maxHealth - ally.attack + 2, testCard.curHealth);
	}
}
