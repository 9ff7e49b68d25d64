/*
 * Tests card 76's ability and how it limits its own use. Nine copies go into the deck and five are
 * drawn, then the test card is added to the hand with 5 mana and cast. Its ability can be used
 * twice, and after the second use it can no longer be used.
 */
using UnityEngine;
using SharpUnit;

public class se076_Test : TestCase{

	private static int CARD_NUMBER = 76;
	private WarriorCard testCard;

	public se076_Test(){}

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
		GameModel.AddDeck(new WarriorCard(CARD_NUMBER, 0));
		GameModel.AddDeck(new WarriorCard(CARD_NUMBER, 0));
		GameModel.AddDeck(new WarriorCard(CARD_NUMBER, 0));
		GameModel.AddDeck(new WarriorCard(CARD_NUMBER, 0));
		GameModel.AddDeck(new WarriorCard(CARD_NUMBER, 0));
		GameModel.AddDeck(new WarriorCard(CARD_NUMBER, 0));
		GameModel.AddDeck(new WarriorCard(CARD_NUMBER, 0));
		GameModel.AddDeck(new WarriorCard(CARD_NUMBER, 0));
		GameModel.AddDeck(new WarriorCard(CARD_NUMBER, 0));
		GameModel.Draw(GameModel.CurSide());
		GameModel.Draw(GameModel.CurSide());
		GameModel.Draw(GameModel.CurSide());
		GameModel.Draw(GameModel.CurSide());
		GameModel.Draw(GameModel.CurSide());
		GameModel.AddHand(testCard);
		// 5 mana is set directly so that CanCast passes.
		GameModel.availableMana = 5;
		Assert.True(testCard.CanCast()); 
		testCard.OnCast();
		// The cast card is taken out of the hand by hand, so GetHand indexes refer only to the
		// drawn copies.
		GameModel.RemoveHand(testCard);
		Assert.True(testCard.CanUseAbility());
		testCard.OnUseAbility(testCard);
		// Exhaustion is reset after each use, so whatever blocks the third use is not exhaustion.
		testCard.SetAbilityExhausted(false);
		// After the first use, the card at hand index 1 can no longer be cast.
		Assert.False(GameModel.GetHand(1).CanCast()); 
		Assert.True(testCard.CanUseAbility());
		testCard.OnUseAbility(testCard);
		testCard.SetAbilityExhausted(false);
		Assert.False(testCard.CanUseAbility());
	}
}
