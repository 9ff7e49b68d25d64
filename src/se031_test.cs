using SharpUnit;

public class se031_Test : TestCase
{
	static int CARD_NUMBER = 31;
	WarriorCard testCard;

	public se031_Test()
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
	public void TestReduceDamage()
	{
		GameModel.AddAlly(testCard);
		WarriorCard enemy = new WarriorCard(40, 1);
		GameModel.AddAlly(enemy);
		Assert.AreEqual(3, enemy.attack);
		GameModel.Attack(testCard, enemy);
		Assert.AreEqual(0, enemy.attack);
	}

	[Test]
	public void TestWithArmoredAlly()
	{
		GameModel.AddAlly(testCard);
		WarriorCard ally = new WarriorCard(36, 1);
		GameModel.AddAlly(ally);
		Assert.AreEqual(2, ally.attack);

		WarriorCard ability = new WarriorCard(133, 1);
		GameModel.AddHand(ability);
		GameModel.Cast(ability);
		// Card 133 is cast, then aimed at the ally, then resolved with OnCast. The attachedCards
		// count that follows confirms the card is now on the ally.
		ability.SetTarget(ally);
		ability.OnCast();

		Assert.AreEqual(1, ally.attachedCards.Count);

		GameModel.Attack(testCard, ally);
		// The ally keeps full health and its attack of 2. The attack reduction seen in the first
		// test does not happen here.
		Assert.AreEqual(ally.maxHealth, ally.curHealth);
		Assert.AreEqual(2, ally.attack);
	}
}
