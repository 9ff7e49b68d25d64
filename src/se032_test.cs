using SharpUnit;

public class se032_Test : TestCase
{
	static int CARD_NUMBER = 32;
	WarriorCard testCard;
	WarriorCard hero;
	WarriorCard enemyHero;

	public se032_Test()
	{
	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER);
		hero = new WarriorCard(1);
		GameModel.SetHero(hero);
		enemyHero = new WarriorCard(1,1);
		GameModel.SetHero(enemyHero);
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
	public void TestOnSummoned()
	{
		WarriorCard ally = new WarriorCard(21);
		GameModel.AddAlly(ally);
		Assert.AreEqual(ally.attack, ally.baseAttack);
		Assert.AreEqual(testCard.attack, testCard.baseAttack);

		GameModel.SetCurSide(0);
		GameModel.AddAlly(testCard);
		// Adding card 32 while side 0 is current gives +1 attack to ally 21 and to itself.
		Assert.AreEqual(ally.attack, ally.baseAttack + 1);
		Assert.AreEqual(testCard.attack, testCard.baseAttack + 1);

		WarriorCard otherCopy = new WarriorCard(CARD_NUMBER);
		// A second copy, built while the first is in play, reports CanCast as false.
		Assert.AreEqual(false, otherCopy.CanCast());

		// One EndTurn takes the bonus away, and a second EndTurn brings it back.
		GameModel.EndTurn();
		Assert.AreEqual(ally.attack, ally.baseAttack);
		Assert.AreEqual(testCard.attack, testCard.baseAttack);

		GameModel.EndTurn();
		Assert.AreEqual(ally.attack, ally.baseAttack + 1);
		Assert.AreEqual(testCard.attack, testCard.baseAttack + 1);

		// Four damage brings the card to 0 health.
		testCard.Damage(4);
		testCard.OnKilled(); //kill function is not being called elsewhere. so call it here

		Assert.AreEqual(0, testCard.curHealth);
		Assert.AreEqual(ally.attack, ally.baseAttack);
		Assert.AreEqual(testCard.attack, testCard.baseAttack);
	}
}
