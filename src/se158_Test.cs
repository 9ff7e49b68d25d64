using SharpUnit;
using UnityEngine;

public class se158_Test : TestCase
{
	private static int CARD_NUMBER = 158;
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
        WarriorCard card1 = new WarriorCard(161);
        WarriorCard card2 = new WarriorCard(184);

        GameModel.AddGraveyard(card1);
        GameModel.AddGraveyard(card2);

        Assert.AreEqual(0, GameModel.HandCount());
        Assert.AreEqual(2, GameModel.GraveyardCount());

        var targets = testCard.GetTargets();
        // If GetTargets returns nothing, OnCast runs with no target and the count asserts fail.
        if (targets.Count > 0)
            testCard.SetTarget(targets[0]);

        testCard.OnCast();

        Assert.AreEqual(1, GameModel.GraveyardCount());
        Assert.AreEqual(1, GameModel.HandCount());
	}
}
