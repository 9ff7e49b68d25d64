using SharpUnit;
using UnityEngine;

public class se146_Test : TestCase
{
	private static int CARD_NUMBER = 146;
	private WarriorCard testCard;
	private WarriorCard enemyAlly;

	public override void SetUp()
	{
        GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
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
	public void TestUse()
	{
        GameModel.SetCurSide(0);

		WarriorCard ally1 = new WarriorCard(21, 0);
        GameModel.AddAlly(ally1);
        GameModel.AddItem(testCard);

        Assert.AreEqual(3, ally1.attack);

		WarriorCard enemyAlly = new WarriorCard(47, 1);
        Assert.AreEqual(1, enemyAlly.attack);

        // The first argument is the attacker, so here the enemy card strikes ally1.
        GameModel.Attack(enemyAlly, ally1);
        // The attack value is read only after Update has run.
        ally1.Update(1.0f);

        Assert.AreEqual(4, ally1.attack);
	}
}
