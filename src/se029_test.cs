/*
 * Tests card 29 on a fresh GameModel by counting the targets GameModel.GetAttackTargets(false)
 * reports for side 1 at three points: before any hero is set, after both heroes are set, and after
 * a turn has ended.
 */
using SharpUnit;

public class se029_Test : TestCase
{
	static int CARD_NUMBER = 29;
	WarriorCard testCard;

	public se029_Test()
	{
	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestCantBeAttacked()
	{
		WarriorCard ally = new WarriorCard(26,1);
		GameModel.AddAlly(testCard);
		GameModel.AddAlly(ally);

		GameModel.SetCurSide(1);
		// Two allies have been added, but only one is reported as a target.
		Assert.AreEqual(1, GameModel.GetAttackTargets(false).Count);

		WarriorCard hero = new WarriorCard(1);
		GameModel.SetHero(hero);
		WarriorCard enemyHero = new WarriorCard(1,1);
		GameModel.SetHero(enemyHero);
		// Two heroes were set, but the count rises by only one.
		Assert.AreEqual(2, GameModel.GetAttackTargets(false).Count);

		// After EndTurn the side is set back to 1, and the count is 1 again.
		GameModel.EndTurn();
		GameModel.SetCurSide(1);
		Assert.AreEqual(1, GameModel.GetAttackTargets(false).Count);
	}
}
