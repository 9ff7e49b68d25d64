using SharpUnit;
using UnityEngine;

public class se148_Test : TestCase
{
	private static int CARD_NUMBER = 148;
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

		WarriorCard ally = new WarriorCard(184, 1);
		WarriorCard ally2 = new WarriorCard(161, 1);

        ally.SetCanBeTargeted(true);
        Assert.AreEqual(4, ally.durability);

        ally2.SetCanBeTargeted(true);
        Assert.AreEqual(5, ally2.durability);

        GameModel.AddItem(ally);
		testCard.SetTarget(ally);
		testCard.OnCast();

        // Each cast lowers durability by 3: from 4 to 1 for card 184, and from 5 to 2 for card
        // 161, which was never added to the model.
        Assert.AreEqual(1, ally.durability);

		// The same testCard is cast a second time with no reset in between.
		testCard.SetTarget(ally2);
		testCard.OnCast();

        Assert.AreEqual(2, ally2.durability);
	}
}
