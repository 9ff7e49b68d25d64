/*
 * Checks card 9's ability. With the card as hero, an ally in play and 4 shadow energy, the ability
 * is usable, and using it on that ally sets both the ally's ambush and stealth countdowns to 1.
 */
using SharpUnit;

public class se009_Test : TestCase {

	public se009_Test() { }

	private WarriorCard testCard;
	private static int CARD_NUMBER = 9;

	public override void SetUp() {
		// The static model is replaced before each test, so cards added by one test never carry
		// over into the next.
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
	public void AbilityGained() {
		WarriorCard allyCard = new WarriorCard(21, 0);
		GameModel.AddAlly(allyCard);
		testCard.shadowEnergy = 4;
		Assert.AreEqual(true, testCard.CanUseAbility());
		testCard.SetTarget(allyCard);
		testCard.OnUseAbility(allyCard);
		Assert.AreEqual(1, allyCard.ambushCountdown);
		Assert.AreEqual(1, allyCard.stealthCountdown);
	}
}
