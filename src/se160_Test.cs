using SharpUnit;
using UnityEngine;

public class se160_Test : TestCase
{
	private static int CARD_NUMBER = 160;
	private WarriorCard testCard;

	public override void SetUp()
	{
        GameModel.model = new GameModel();
		new WarriorCard(); // in the editor this clears the disabled-card list, which holds 160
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

        WarriorCard hero = new WarriorCard(1, 0);
        GameModel.SetHero(hero);

        WarriorCard card1 = new WarriorCard(161);
        WarriorCard card2 = new WarriorCard(184);

        GameModel.AddItem(card1);
        GameModel.AddItem(card2);

        Assert.AreEqual(2, GameModel.ItemsCount());
        Assert.AreEqual(0, GameModel.HandCount());

        var targets = testCard.GetTargets();
        if (targets.Count > 0)
            testCard.SetTarget(targets[0]);

        Assert.AreEqual(true, testCard.CanCast());
        testCard.OnCast();

        // Items go from 2 to 1 and the hand from 0 to 1 across the single cast. testCard itself
        // was never added to the hand.
        Assert.AreEqual(1, GameModel.ItemsCount());
        Assert.AreEqual(1, GameModel.HandCount());
	}
}
