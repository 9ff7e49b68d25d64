using SharpUnit;
using UnityEngine;

public class se154_Test : TestCase
{
	private static int CARD_NUMBER = 154;
	private WarriorCard testCard;

	public override void SetUp()
	{
        GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
        WarriorCard hero = new WarriorCard(1, 0);
        GameModel.SetHero(hero);
        WarriorCard enemyHero = new WarriorCard(1, 1);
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
	public void TestCast()
	{
        WarriorCard ally = new WarriorCard(47, 0);
        // Fixing attack at 1 makes each drop in enemy health show the damage directly. Health goes
        // from 8 to 7 before the cast, from 7 to 4 after it (3 damage), and from 4 to 3 after two
        // EndTurn calls.
        ally.attack = 1;
        ally.curHealth = 100;
        GameModel.AddAlly(ally);
		
		WarriorCard enemyAlly = new WarriorCard(40, 1);

		enemyAlly.SetHealth(8);

        GameModel.AddAlly(enemyAlly);

		GameModel.Attack(ally, enemyAlly);
		Assert.AreEqual(7, enemyAlly.curHealth);
		testCard.SetTarget(ally);
		testCard.OnCast();
		GameModel.Attack(ally, enemyAlly);
		Assert.AreEqual(4, enemyAlly.curHealth);
	    GameModel.EndTurn(); GameModel.EndTurn();
		GameModel.Attack(ally, enemyAlly);
		Assert.AreEqual(3, enemyAlly.curHealth);
	}
}
