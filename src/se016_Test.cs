/*
 * Checks card 16's ability, which brings a graveyard card into the hand. With four graveyard cards
 * (two 63s, one 23 and one 22), six cards in hand and 10 shadow energy, one use puts card 22 at
 * hand index 6. Afterwards the ability cannot be used again, even with its exhaustion cleared.
 */
using SharpUnit;

public class se016_Test : TestCase {

	public se016_Test() { }
	private WarriorCard testCard;
	private static int CARD_NUMBER = 16;

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
		GameModel.SetHero(testCard);
	}

	public override void TearDown() { }

	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestCanUseAbility() {
		GameModel.AddGraveyard(new WarriorCard(63, 0));
		GameModel.AddGraveyard(new WarriorCard(23, 0));
		GameModel.AddGraveyard(new WarriorCard(22, 0));
		GameModel.AddGraveyard(new WarriorCard(63, 0));
		GameModel.AddHand(new WarriorCard(21, 0));
		GameModel.AddHand(new WarriorCard(21, 0));
		GameModel.AddHand(new WarriorCard(21, 0));
		GameModel.AddHand(new WarriorCard(21, 0));
		GameModel.AddHand(new WarriorCard(21, 0));
		GameModel.AddHand(new WarriorCard(21, 0));
		testCard.shadowEnergy = 10;
		Assert.True(testCard.CanUseAbility());
		testCard.OnUseAbility(testCard);
		testCard.SetAbilityExhausted(false);
		// Index 6 is the slot just past the six cards placed in hand, so the recovered card is
		// added at the end of the hand.
		Assert.AreEqual(22, GameModel.GetHand(6).cardNumber);
		Assert.False(testCard.CanUseAbility());
	}
}
