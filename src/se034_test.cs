using SharpUnit;

public class se034_Test : TestCase
{
	static int CARD_NUMBER = 34;
	WarriorCard testCard;

	public se034_Test()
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
	public void TestUseAbilityTwice()
	{
		WarriorCard warrior = new WarriorCard(41);
		WarriorCard warrior2 = new WarriorCard(42);
		WarriorCard warrior3 = new WarriorCard(43);

		// This other copy of card 34 is placed on the board. testCard itself is never added.
		WarriorCard ability1 = new WarriorCard(34);

		GameModel.AddAlly(ability1);
		GameModel.AddAlly(warrior);
		GameModel.AddAlly(warrior2);
		GameModel.AddAlly(warrior3);

		testCard.SetTarget(warrior);

		// Mana is set to 100, so the false result from CanUseAbility after one use does not come
		// from a lack of mana.
		GameModel.availableMana = 100;
		Assert.AreEqual(true, testCard.CanUseAbility());
		Assert.AreEqual(2, warrior.curHealth);
		testCard.OnUseAbility(warrior);
		Assert.AreEqual(4, warrior.curHealth);

		Assert.False(testCard.CanUseAbility());

		Assert.AreEqual(4, warrior2.curHealth);
		Assert.AreEqual(4, warrior3.curHealth);
	}
}
