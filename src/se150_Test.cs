using SharpUnit;
using UnityEngine;

public class se150_Test : TestCase
{
	private static int CARD_NUMBER = 150;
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
        GameModel.AddDeck(testCard);
        GameModel.AddDeck(testCard);
        GameModel.AddDeck(testCard);

        WarriorCard ally = new WarriorCard(21, 0);
        GameModel.AddAlly(ally);
        Assert.AreEqual(1, GameModel.AlliesCount());

		testCard.SetTarget(ally);

        // The expected hand size is the ally's cast cost, capped at 3. A cost of 2 expects 2
        // cards, and a cost of 5 expects 3.
        var expectedHandCount = ally.castCost < 3 ? ally.castCost : 3;
        testCard.OnCast();

        Assert.AreEqual(0, GameModel.AlliesCount(testCard.ownerSide));
        Assert.AreEqual(expectedHandCount, GameModel.HandCount());
	}
}
