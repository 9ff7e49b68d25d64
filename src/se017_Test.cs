/*
 * Checks that card 17, as hero, takes one point less than the attacker's attack value. An attack
 * of 2 costs it 1 health and an attack of 3 costs it 2.
 */
using SharpUnit;

public class se017_Test : TestCase {

	public se017_Test() { }
	private WarriorCard testCard;
	private static int CARD_NUMBER = 17;

	public override void SetUp() {
		GameModel.model = new GameModel();
		// Unlike most of these tests, SetUp does not make this card the hero; TestDamage does that
		// itself.
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown() { }

	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestDamage() {
		GameModel.SetHero(testCard);
		WarriorCard cardOne = new WarriorCard(22, 1);
		GameModel.AddAlly(cardOne);
		Assert.AreEqual(2, cardOne.attack);
		GameModel.Attack(cardOne, testCard);
		Assert.AreEqual(testCard.maxHealth - 1, testCard.curHealth);
		// Health is set back to its maximum so that the second assertion measures only the second
		// attack.
		testCard.curHealth = testCard.maxHealth;
		
		WarriorCard cardTwo = new WarriorCard(21, 1);
		GameModel.AddAlly(cardTwo);
		Assert.AreEqual(3, cardTwo.attack);
		GameModel.Attack(cardTwo, testCard);
		Assert.AreEqual(testCard.maxHealth - 2, testCard.curHealth);
	}
}
