/*
 * Tests card 142, which is expected to draw a card and, depending on resource counts, take one
 * enemy resource. Both tests build the same board except for the caster's resource count. Each
 * casts the card, runs three update steps on the first enemy resource, and then reads the counts.
 */
using UnityEngine;
using SharpUnit;
using Newtonsoft.Json;

public class se142_Test:TestCase{
	public override void SetUp ()
	{
		GameModel.model = new GameModel ();
		testCard = new WarriorCard (CARD_NUMBER, 0);
	}

	public override void TearDown ()
	{
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestCastSuccess()
	{
		WarriorCard resource1 = new WarriorCard (26, 0);
		WarriorCard resource2 = new WarriorCard (26, 0);
		WarriorCard resource3 = new WarriorCard (26, 0);
		GameModel.AddResource (resource1);
		GameModel.AddResource (resource2);
		GameModel.AddResource (resource3);

		WarriorCard enemyResouce1 = new WarriorCard (26, 1);
		WarriorCard enemyResouce2 = new WarriorCard (26, 1);
		WarriorCard enemyResouce3 = new WarriorCard (26, 1);
		WarriorCard enemyResouce4 = new WarriorCard (26, 1);
		GameModel.AddResource (enemyResouce1);
		GameModel.AddResource (enemyResouce2);
		GameModel.AddResource (enemyResouce3);
		GameModel.AddResource (enemyResouce4);

		WarriorCard deck = new WarriorCard (26, 0);
		GameModel.AddDeck (deck);

		// The caster has 3 resources to the enemy's 4, and one deck card is ready to be drawn.
		Assert.AreEqual (3, GameModel.ResourcesCount());
		Assert.AreEqual (4, GameModel.EnemyResourcesCount());
		Assert.AreEqual (1, GameModel.DeckCount());
		Assert.AreEqual (0, GameModel.HandCount());

		testCard.OnCast ();

		// Three update steps are run on the first enemy resource before the counts are read.
		GameModel.GetEnemyResource (0).Update (3);

		Assert.AreEqual (0, GameModel.DeckCount());
		Assert.AreEqual (1, GameModel.HandCount());
		// With 3 against 4, the enemy is expected to drop to 3 resources.
		Assert.AreEqual (3, GameModel.EnemyResourcesCount());
	}

	[Test]
	public void TestCastFail()
	{
		WarriorCard resource1 = new WarriorCard (26, 0);
		WarriorCard resource2 = new WarriorCard (26, 0);
		WarriorCard resource3 = new WarriorCard (26, 0);
		WarriorCard resource4 = new WarriorCard (26, 0);
		GameModel.AddResource (resource1);
		GameModel.AddResource (resource2);
		GameModel.AddResource (resource3);
		GameModel.AddResource (resource4);

		WarriorCard enemyResouce1 = new WarriorCard (26, 1);
		WarriorCard enemyResouce2 = new WarriorCard (26, 1);
		WarriorCard enemyResouce3 = new WarriorCard (26, 1);
		WarriorCard enemyResouce4 = new WarriorCard (26, 1);
		GameModel.AddResource (enemyResouce1);
		GameModel.AddResource (enemyResouce2);
		GameModel.AddResource (enemyResouce3);
		GameModel.AddResource (enemyResouce4);

		WarriorCard deck = new WarriorCard (26, 0);
		GameModel.AddDeck (deck);

		// Here the caster has 4 resources, the same as the enemy's 4.
		Assert.AreEqual (4, GameModel.ResourcesCount());
		Assert.AreEqual (4, GameModel.EnemyResourcesCount());
		Assert.AreEqual (1, GameModel.DeckCount());
		Assert.AreEqual (0, GameModel.HandCount());

		testCard.OnCast ();

		GameModel.GetEnemyResource (0).Update (3);

		// The draw is expected whatever the resource counts.
		Assert.AreEqual (0, GameModel.DeckCount());
		Assert.AreEqual (1, GameModel.HandCount());
		// With 4 against 4, the enemy is expected to keep all 4 resources.
		Assert.AreEqual (4, GameModel.EnemyResourcesCount());
	}

	static int CARD_NUMBER = 142;
	WarriorCard testCard;
}
