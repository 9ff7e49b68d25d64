using SharpUnit;

public class se041_Test : TestCase
{
	static int CARD_NUMBER = 41;
	WarriorCard testCard;
	WarriorCard hero;
	WarriorCard enemyHero;

	public se041_Test()
	{
	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER);
		GameModel.AddAlly(testCard);
		hero = new WarriorCard(1);
		GameModel.SetHero(hero);
		enemyHero = new WarriorCard(19,1);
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
	public void TestOnKilledByAlly()
	{
		WarriorCard enemyAlly = new WarriorCard(21,1);
		GameModel.AddAlly(enemyAlly);
		Assert.AreEqual(4, enemyAlly.curHealth);

		// 2 damage with enemyAlly as its source is enough to kill card 41, which has 2 health.
		testCard.Damage(2, 0, enemyAlly);
		testCard.OnKilled();
		enemyAlly.Update(1f);
		// enemyAlly drops from 4 to 2, so the damage went to the card named as the source.
		Assert.AreEqual(2, enemyAlly.curHealth);
	}

	[Test]
	public void TestOnKilledByPoison()
	{
		Assert.AreEqual(28, enemyHero.curHealth);
		Assert.AreEqual(2, testCard.curHealth);

		WarriorCard ddddd = new WarriorCard(1,1);
		WarriorCard ddddd2 = new WarriorCard(1,1);
		GameModel.AddDeck(ddddd);
		GameModel.AddDeck(ddddd2);
		GameModel.GameStateActivate(GameModel.GameStateType.action);
		GameModel.EndTurn();
		WarriorCard poison = new WarriorCard(73, 1);
		poison.SetTarget(testCard);
		poison.OnCast();
		// After one more EndTurn and 2.1 seconds of Update, card 73 has taken 1 health (2 to 1).
		GameModel.EndTurn();
		testCard.Update(2.1f);
		Assert.AreEqual(1, testCard.curHealth);
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.GameStateActivate(GameModel.GameStateType.sacrifice);
		// After two more turns, health is 0.
		Assert.AreEqual(0, testCard.curHealth);
		testCard.Update(5f);
		// Update(5f) on the dead card lets the effect reach the enemy hero: 28 to 26.
		Assert.AreEqual(26, enemyHero.curHealth);
	}

	[Test]
	public void TestOnKilledByConversion()
	{
		// This copy is created with a second argument of 1 and is never added to the board.
		WarriorCard testCardEnemy = new WarriorCard(CARD_NUMBER,1);
		WarriorCard conversion = new WarriorCard(122,1);
		
		Assert.AreEqual(28, enemyHero.curHealth);
		enemyHero.Damage(1);
		Assert.AreEqual(27, enemyHero.curHealth);
		Assert.AreEqual(2, testCardEnemy.curHealth);
		
		conversion.SetTarget(testCardEnemy);
		GameModel.SetCurSide(1);
		// Before the cast the enemy hero is at 27. Casting card 122 with side 1 current takes the
		// copy to 0 and brings the enemy hero back to 28.
		conversion.OnCast();
		Assert.AreEqual(0, testCardEnemy.curHealth);
		Assert.AreEqual(28, enemyHero.curHealth);
		GameModel.SetCurSide(0);

		GameModel.GameStateActivate(GameModel.GameStateType.sacrifice);
		testCardEnemy.OnKilled();
		enemyHero.Update(5f);
		// The death effect then takes the enemy hero from 28 to 26.
		Assert.AreEqual(26, enemyHero.curHealth);
	}

	[Test]
	public void TestOnKilledByFireBall()
	{
		WarriorCard fireball = new WarriorCard(71,1);

		Assert.AreEqual(28, enemyHero.curHealth);
		Assert.AreEqual(2, testCard.curHealth);
		fireball.SetTarget(testCard);
		// A single cast of card 71 takes card 41 from 2 to 0 health.
		fireball.OnCast();
		Assert.AreEqual(0, testCard.curHealth);
		GameModel.GameStateActivate(GameModel.GameStateType.sacrifice);
		testCard.OnKilled();
		enemyHero.Update(2f);
		Assert.AreEqual(26, enemyHero.curHealth);
	}

	[Test]
	public void TestOnKilledByElementalis()
	{
		WarriorCard testCardEnemy = new WarriorCard(CARD_NUMBER,1);

		Assert.AreEqual(28, enemyHero.curHealth);
		enemyHero.Damage(1);
		Assert.AreEqual(27, enemyHero.curHealth);
		Assert.AreEqual(2, testCard.curHealth);
		GameModel.SetCurSide(1);
		enemyHero.SetTarget(testCardEnemy);
		// The enemy hero's ability is used with a null argument after its target is set. It takes
		// the side-1 copy to 0, and the hero ends at 26 once the death effect has run.
		enemyHero.OnUseAbility(null);

		Assert.AreEqual(0, testCardEnemy.curHealth);
		GameModel.SetCurSide(0);
		GameModel.GameStateActivate(GameModel.GameStateType.sacrifice);
		testCardEnemy.OnKilled();
		enemyHero.Update(5f);
		Assert.AreEqual(26, enemyHero.curHealth);
	}
}
