/*
 * Checks card 22. It hits an enemy card 21 for its attack value, with itself passed as the source,
 * which leaves the enemy at 2 health. CanOpponentDefend then returns false for that enemy.
 */
using SharpUnit;

public class se022_Test : TestCase {

	public se022_Test() { }

	private WarriorCard testCard;
	private static int CARD_NUMBER = 22;

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown() { }

	[Test]
	public void TestEnemyDefend() {
		WarriorCard enemyCard = new WarriorCard(21, 1);
		enemyCard.Damage(testCard.attack, 0.0f, testCard);
		Assert.AreEqual(2, enemyCard.curHealth);
		Assert.False(testCard.CanOpponentDefend(enemyCard));
	}
}
