/*
 * Tests card 63, a card that raises the attack of side 0's allies by one while it is in play. The
 * boost also reaches an ally added later, and OnKilled removes it from all of them.
 */
using UnityEngine;
using SharpUnit;

public class se063_Test : TestCase{

	private static int CARD_NUMBER = 63;
	private WarriorCard testCard;

	public se063_Test() {

	}

	public override void SetUp () {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
		GameModel.AddHand(testCard);
	}

	public override void TearDown () {
	}

	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestCasted() {
		WarriorCard ally1 = new WarriorCard(21, 0);
		WarriorCard ally2 = new WarriorCard(26, 0);
		GameModel.AddAlly(ally1);
		GameModel.AddAlly(ally2);
		Assert.AreEqual(3, ally1.attack);
		Assert.AreEqual(2, ally2.attack);
		// Before the cast the allies have 3 and 2 attack; afterwards they have 4 and 3.
		GameModel.Cast(testCard);
		Assert.AreEqual(4, ally1.attack);
		Assert.AreEqual(3, ally2.attack);
		WarriorCard ally3 = new WarriorCard(26, 0);
		Assert.AreEqual(2, ally3.attack);
		GameModel.AddAlly(ally3);
		// ally3 has 2 attack on its own and gets the boost only once it is added to the board.
		Assert.AreEqual(3, ally3.attack);
		testCard.OnKilled();
		Assert.AreEqual(3, ally1.attack);
		Assert.AreEqual(2, ally2.attack);
		Assert.AreEqual(2, ally3.attack);
	}

}
