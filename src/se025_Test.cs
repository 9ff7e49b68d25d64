/*
 * Checks that card 25 can attack as soon as it is cast from the hand. A card 21 cast the same way
 * cannot attack, even though an enemy ally is in play.
 */
using SharpUnit;

public class se025_Test : TestCase {

	public se025_Test() { }
	
	private WarriorCard testCard;
	private static int CARD_NUMBER = 25;
	

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown() { }

	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestSummoned() {	
		WarriorCard allyCard = new WarriorCard(21, 1);
		// An enemy ally is put in play before either cast, so both CanAttack checks are made with
		// an enemy present.
		GameModel.AddAlly(allyCard);
		WarriorCard test = new WarriorCard(21, 0);
		GameModel.AddHand(test);
		GameModel.Cast(test);
		Assert.True(GameModel.AlliesContains(test));
		Assert.False(test.CanAttack());
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.True(GameModel.AlliesContains(testCard));
		Assert.True(testCard.CanAttack());
	}
}
