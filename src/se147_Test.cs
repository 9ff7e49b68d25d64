using SharpUnit;
using UnityEngine;

public class se147_Test : TestCase
{
	private static int CARD_NUMBER = 147;
	private WarriorCard testCard;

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
        GameModel.AddItem(testCard);
		WarriorCard ally = new WarriorCard(21, 1);
        ally.SetCanBeTargeted(true);
		ally.isDefender = true;
        GameModel.AddAlly(ally);
        GameModel.AddProtector(ally);
        Assert.AreEqual(1, GameModel.EnemyAlliesCount());
        Assert.AreEqual(true, GameModel.ProtectorContains(ally));
		testCard.SetTarget(ally);
		testCard.OnCast();
        // The protector and flag changes are checked only after EndTurn, not straight after
        // OnCast.
        GameModel.EndTurn();
        Assert.AreEqual(false, GameModel.ProtectorContains(ally));
		Assert.AreEqual(false, GameModel.GetAlly(0).CanBeTargeted());
		Assert.AreEqual(false, GameModel.GetAlly(0).isDefender);
        GameModel.EndTurn();
		Assert.AreEqual(true, GameModel.GetEnemyAlly(0).CanBeTargeted());
	}
}
