using SharpUnit;
using UnityEngine;

public class se145_Test : TestCase
{
	private static int CARD_NUMBER = 145;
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
        GameModel.SetCurSide(0);

		WarriorCard ally1 = new WarriorCard(21, 0);
        GameModel.AddAlly(ally1);
		WarriorCard ally2 = new WarriorCard(21, 1);
        GameModel.AddAlly(ally2);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        // Health is checked only after two EndTurn calls. The test never reads health straight
        // after the cast, so it does not pin down when the damage lands.
        GameModel.EndTurn();
        GameModel.EndTurn();

		Assert.AreEqual(ally1.maxHealth - 1, ally1.curHealth);
		Assert.AreEqual(ally2.maxHealth - 1, ally2.curHealth);
	}

	[Test]
	public void TestAbilityTargets()
	{
	}

	[Test]
	public void TestDestroyGoodAscendant()
	{
	}
}
