/*
 * Checks card 23's summon flag and its effect on enemy resources. summonedAlready is false on a
 * new card and becomes true once the card is added as an ally. In the resource tests the card is
 * summoned after both sides' resources are placed, and the first enemy resource is then advanced
 * by 3.0. With 3 own and 4 enemy resources, one enemy resource is gone. With 4 own and 3 enemy
 * resources, the count stays at 3.
 */
using SharpUnit;

public class se023_Test : TestCase {

	public se023_Test() { }
	private WarriorCard testCard;
	private static int CARD_NUMBER = 23;

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown() { }

	[Test]
	public void TestSummon() {
		Assert.AreEqual(false, testCard.summonedAlready);
		GameModel.AddAlly(testCard);
		Assert.AreEqual(true, testCard.summonedAlready);
	}

	[Test]
	public void TestDestroyResource() {
		// Both counts start at zero because SetUp gave the test a fresh model.
		Assert.AreEqual(0, GameModel.ResourcesCount());
		Assert.AreEqual(0, GameModel.EnemyResourcesCount());
		WarriorCard allyResourceOne = new WarriorCard(21, 0);
		GameModel.AddResource(allyResourceOne);
		WarriorCard allyResourceTwo = new WarriorCard(21, 0);
		GameModel.AddResource(allyResourceTwo);
		WarriorCard allyResourceThree = new WarriorCard(21, 0);
		GameModel.AddResource(allyResourceThree);
		Assert.AreEqual(3, GameModel.ResourcesCount());
		WarriorCard enemyResourceOne = new WarriorCard(21, 1);
		GameModel.AddResource(enemyResourceOne);
		WarriorCard enemyResourceTwo = new WarriorCard(21, 1);
		GameModel.AddResource(enemyResourceTwo);
		WarriorCard enemyResourceThree = new WarriorCard(21, 1);
		GameModel.AddResource(enemyResourceThree);
		WarriorCard enemyResourceFour = new WarriorCard(21, 1);
		GameModel.AddResource(enemyResourceFour);
		// Here the enemy has more resources than this side, 4 against 3, which is the case where
		// one is removed.
		Assert.AreEqual(4, GameModel.EnemyResourcesCount());
		
		GameModel.AddAlly(testCard);
		// The enemy resource count is read only after the first enemy resource's Update(3.0f).
		GameModel.GetEnemyResource(0).Update(3.0f);
		Assert.AreEqual(3, GameModel.EnemyResourcesCount());
	}

	[Test]
	public void TestUnableToDestroyResource() {
		Assert.AreEqual(0, GameModel.ResourcesCount());
		Assert.AreEqual(0, GameModel.EnemyResourcesCount());
		WarriorCard allyResourceOne = new WarriorCard(21, 0);
		GameModel.AddResource(allyResourceOne);
		WarriorCard allyResourceTwo = new WarriorCard(21, 0);
		GameModel.AddResource(allyResourceTwo);
		WarriorCard allyResourceThree = new WarriorCard(21, 0);
		GameModel.AddResource(allyResourceThree);
		WarriorCard allyResourceFour = new WarriorCard(21, 0);
		GameModel.AddResource(allyResourceFour);
		Assert.AreEqual(4, GameModel.ResourcesCount());
		WarriorCard enemyResourceOne = new WarriorCard(21, 1);
		GameModel.AddResource(enemyResourceOne);
		WarriorCard enemyResourceTwo = new WarriorCard(21, 1);
		GameModel.AddResource(enemyResourceTwo);
		WarriorCard enemyResourceThree = new WarriorCard(21, 1);
		GameModel.AddResource(enemyResourceThree);
		// Here this side has more resources than the enemy, 4 against 3, and the enemy count is
		// expected not to change.
		Assert.AreEqual(3, GameModel.EnemyResourcesCount());
		
		GameModel.AddAlly(testCard);
		GameModel.GetEnemyResource(0).Update(3.0f);
		Assert.AreEqual(3, GameModel.EnemyResourcesCount());
	}
}
