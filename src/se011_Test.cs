/*
 * Checks card 11's ability against an enemy item. An enemy hero and one enemy item are in play and
 * the card has 4 shadow energy; the ability is aimed at the item, and after that item is advanced
 * by 3.0 no enemy items remain.
 */
using SharpUnit;

public class se011_Test : TestCase {

	public se011_Test() { }

	private WarriorCard testCard;
	private static int CARD_NUMBER = 11;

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
	public void TestTargetIsDestroyed() {
		WarriorCard target = new WarriorCard(2, 1);
		GameModel.SetHero(target);
		WarriorCard enemyItem = new WarriorCard(161, 1);
		GameModel.AddItem(enemyItem);
		testCard.shadowEnergy = 4;
		Assert.AreEqual(true, testCard.CanUseAbility());
		testCard.SetTarget(enemyItem);
		testCard.OnUseAbility(enemyItem);
		// The enemy item count is read only after the item's own Update(3.0f), not straight after
		// OnUseAbility.
		enemyItem.Update(3.0f);
		Assert.AreEqual(0, GameModel.EnemyItemsCount());
	}
}
