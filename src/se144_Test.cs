/*
 * Tests card 144. Each test gets a fresh GameModel and a side-0 copy of the card. Cast on a side-1
 * item, the card should remove that item and one of three resources once they are updated.
 */
using SharpUnit;
using UnityEngine;

public class se144_Test : TestCase
{
	private static int CARD_NUMBER = 144;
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
	public void TestCast()
	{
		WarriorCard card1 = new WarriorCard(26);
		WarriorCard card2 = new WarriorCard(26);
		WarriorCard card3 = new WarriorCard(26);

        GameModel.AddResource(card1);
        GameModel.AddResource(card2);
        GameModel.AddResource(card3);
		Assert.AreEqual(3, GameModel.ResourcesCount());

		WarriorCard target = new WarriorCard(63, 1);
        GameModel.AddItem(target);
		Assert.AreEqual(0, GameModel.CurSide());
		Assert.AreEqual(1, GameModel.EnemyItemsCount());
		testCard.SetTarget(target);
		testCard.OnCast();
		target.Update(3.0f);
        // Effects show up only after Update, so the target and the first resource are each
        // advanced 3 seconds before the counts are checked.
        GameModel.GetResource(0).Update(3.0f);
		Assert.AreEqual(0, GameModel.EnemyItemsCount());
        Assert.AreEqual(2, GameModel.ResourcesCount());
	}

}
