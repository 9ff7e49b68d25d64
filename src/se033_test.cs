using SharpUnit;

public class se033_Test : TestCase
{
	static int CARD_NUMBER = 33;
	WarriorCard testCard;

	public se033_Test()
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
	public void TestGainDurability()
	{
		WarriorCard ally = new WarriorCard(41);
		WarriorCard item = new WarriorCard(182);
		GameModel.AddAlly(ally);
		GameModel.AddItem(item);
		Assert.AreEqual(3, item.durability);
		Assert.AreEqual(1, GameModel.ItemsCount());
		testCard.OnUseAbility(item);
		// ItemsCount is still 1, so the existing item's durability changed and no item was added
		// or removed.
		Assert.AreEqual(1, GameModel.ItemsCount());
		Assert.AreEqual(4, item.durability);
	}
}
