using SharpUnit;

public class se035_Test : TestCase
{
	static int CARD_NUMBER = 35;
	WarriorCard testCard;

	public se035_Test()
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
	public void TestOpponentLossShadowEnergy()
	{
		WarriorCard hero = new WarriorCard(2);
		WarriorCard enemyHero = new WarriorCard(3, 1);
		GameModel.SetHero(hero);
		GameModel.SetHero(enemyHero);

		// Starting values: the enemy hero has 10 energy and 28/28 health, and the player's hero
		// has 30/30.
		GameModel.GetEnemyHero().SetShadowEnergy(10);
		Assert.AreEqual(10, GameModel.GetEnemyHero().shadowEnergy);
		Assert.AreEqual(28, GameModel.GetEnemyHero().curHealth);
		Assert.AreEqual(28, GameModel.GetEnemyHero().maxHealth);
		Assert.AreEqual(30, GameModel.GetHero().curHealth);
		Assert.AreEqual(30, GameModel.GetHero().maxHealth);

		GameModel.AddAlly(testCard);
		// First copy: energy goes from 10 to 9, and the hero's current and max health go from 30
		// to 31.
		Assert.AreEqual(9, GameModel.GetEnemyHero().shadowEnergy);
		Assert.AreEqual(31, GameModel.GetHero().curHealth);
		Assert.AreEqual(31, GameModel.GetHero().maxHealth);

		WarriorCard ally = new WarriorCard(35);
		GameModel.AddAlly(ally);
		// A second copy repeats the effect, so it stacks: energy goes from 9 to 8 and health from
		// 31 to 32.
		Assert.AreEqual(8, GameModel.GetEnemyHero().shadowEnergy);
		Assert.AreEqual(32, GameModel.GetHero().curHealth);
		Assert.AreEqual(32, GameModel.GetHero().maxHealth);
	}
}
