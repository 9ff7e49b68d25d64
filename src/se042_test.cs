using SharpUnit;

public class se042_Test : TestCase
{
	static int CARD_NUMBER = 42;
	WarriorCard testCard;

	public se042_Test()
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
	public void TestUseAbilityCase()
	{
		WarriorCard enemyHero = new WarriorCard(1, 1);
		GameModel.SetHero(enemyHero);
		Assert.AreEqual(30, enemyHero.curHealth);
		enemyHero.Damage(testCard.attack);
		Assert.AreEqual(28, enemyHero.curHealth);
		Assert.AreEqual(28, enemyHero.curHealth);

		// The call gets a null target. The next Damage call shows testCard.attack has become 4.
		testCard.OnUseAbility(null);

		enemyHero.Damage(testCard.attack);
		Assert.AreEqual(24, enemyHero.curHealth);
		testCard.OnTurnStart();
		Assert.AreEqual(2, testCard.attack);
	}
}
