/*
 * Checks a use limit on card 15's ability. Nine cards go into the deck and five are drawn for the
 * current side. With 10 shadow energy the ability is used twice, with its exhaustion cleared after
 * each use. A third CanUseAbility check then returns false.
 */
using SharpUnit;

public class se015_Test : TestCase {

	public se015_Test() { }

	private WarriorCard testCard;
	private static int CARD_NUMBER = 15;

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
		GameModel.AddDeck(new WarriorCard(21, 0));
		GameModel.AddDeck(new WarriorCard(21, 0));
		GameModel.AddDeck(new WarriorCard(21, 0));
		GameModel.AddDeck(new WarriorCard(21, 0));
		GameModel.AddDeck(new WarriorCard(22, 0));
		GameModel.AddDeck(new WarriorCard(22, 0));
		GameModel.AddDeck(new WarriorCard(22, 0));
		GameModel.AddDeck(new WarriorCard(22, 0));
		GameModel.AddDeck(new WarriorCard(22, 0));
		GameModel.Draw(GameModel.CurSide());
		GameModel.Draw(GameModel.CurSide());
		GameModel.Draw(GameModel.CurSide());
		GameModel.Draw(GameModel.CurSide());
		GameModel.Draw(GameModel.CurSide());
		testCard.shadowEnergy = 10;
		Assert.True(testCard.CanUseAbility());
		testCard.OnUseAbility(testCard);
		// Clearing exhaustion after every use means the last false result cannot come from
		// exhaustion. It comes from the two uses already made.
		testCard.SetAbilityExhausted(false);
		Assert.True(testCard.CanUseAbility());
		// Second use of the ability; it is still allowed here, as the assertion before it
		// confirms.
		testCard.OnUseAbility(testCard);
		testCard.SetAbilityExhausted(false);
		Assert.False(testCard.CanUseAbility());
	}
}
