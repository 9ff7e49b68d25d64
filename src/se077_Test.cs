/*
 * Tests card 77, which stays in play as an item for three turn starts. The hand holds four copies
 * of card 21, a second card 77 and the test card, with 20 mana. The checks cover summoning without
 * exhaustion, the second copy being uncastable, the item's lifetime, and normal exhaustion once it
 * is gone.
 */
using UnityEngine;
using SharpUnit;

public class se077_Test : TestCase{

	private static int CARD_NUMBER = 77;
	private WarriorCard testCard;

	public se077_Test() {

	}

	public override void SetUp () {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown () {
	}

	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestUseAbility()
	{
		GameModel.AddHand(new WarriorCard(21, 0));
		GameModel.AddHand(new WarriorCard(21, 0));
		GameModel.AddHand(new WarriorCard(21, 0));
		GameModel.AddHand(new WarriorCard(21, 0));
		GameModel.AddHand(new WarriorCard(77, 0));
		GameModel.AddHand(testCard);
		GameModel.availableMana = 20;
		Assert.True(testCard.CanCast()); 
		testCard.OnCast();
		GameModel.RemoveHand(testCard);
		// The card at hand index 0 is summoned through testCard and is not exhausted.
		testCard.OnSummoned(GameModel.GetHand(0));
		Assert.False(GameModel.GetHand(0).isExhausted);
		// Hand index 4 is the other card 77, which cannot be cast while one is in play.
		Assert.False(GameModel.GetHand(4).CanCast());
		Assert.AreEqual(1,GameModel.ItemsCount());
		testCard.OnTurnStart();
		testCard.OnTurnStart();
		testCard.OnTurnStart();
		// After three OnTurnStart calls the item is gone from side 0's items.
		Assert.AreEqual(0,GameModel.ItemsCount());
		GameModel.GetHand(3).OnCast();
		// With the item gone, a cast card 21 comes out exhausted again.
		Assert.True(GameModel.GetHand(3).isExhausted);
	}
}
