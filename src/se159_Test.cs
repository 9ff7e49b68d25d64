using SharpUnit;
using UnityEngine;

public class se159_Test : TestCase
{
	private static int CARD_NUMBER = 159;
	private WarriorCard testCard;

	public override void SetUp()
	{
        GameModel.model = new GameModel();
		new WarriorCard(); // in the editor this clears the disabled-card list, which holds 159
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

        WarriorCard card = new WarriorCard(161);

        GameModel.AddItem(card);

        Assert.AreEqual(1, GameModel.ItemsCount());

        Assert.AreEqual(true, testCard.CanCast());

        testCard.SetTarget(card);
        testCard.OnCast();

        Assert.AreEqual(2, GameModel.HandCount());
        // The draw is checked straight after OnCast, but the graveyard move is checked only after
        // the item is updated for 3.
        card.Update(3);
        Assert.True(GameModel.GraveyardContains(card));
	}
}
