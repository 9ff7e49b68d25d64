using System.Collections.Generic;
using SharpUnit;

public class se040_Test : TestCase
{
	static int CARD_NUMBER = 40;
	WarriorCard testCard;
	WarriorCard hero;
	WarriorCard enemyHero;
	WarriorCard ally;
	WarriorCard enemyAlly;

	public se040_Test()
	{
	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER);
		hero = new WarriorCard(1);
		GameModel.SetHero(hero);
		enemyHero = new WarriorCard(1,1);
		GameModel.SetHero(enemyHero);
		ally = new WarriorCard(21); //random ally
		GameModel.AddAlly(ally);
		enemyAlly = new WarriorCard(21,1); //random ally
		GameModel.AddAlly(enemyAlly);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestOneAeonStormcaller()
	{
		GameModel.SetCurSide(1);
		List<WarriorCard> attackTargets = GameModel.GetAttackTargets(true);
		Assert.AreEqual(2, attackTargets.Count);
		Assert.True(attackTargets[0] == hero);
		Assert.True(attackTargets[1] == ally);

		GameModel.AddAlly(testCard);
		GameModel.SetCurSide(1);
		List<WarriorCard> attackTargets2 = GameModel.GetAttackTargets(true);
		Assert.AreEqual(2, attackTargets2.Count);
		Assert.True(attackTargets2[0] == hero);
		// The count stays 2 because testCard takes the ally's place.
		Assert.True(attackTargets2[1] == testCard);

		GameModel.RemoveAlly(testCard);
		// RemoveAlly is followed by GameModel.Update(1.0f) before the targets are read again.
		GameModel.Update(1.0f);
		List<WarriorCard> attackTargets3 = GameModel.GetAttackTargets(true);
		Assert.AreEqual(2, attackTargets3.Count);
		Assert.True(attackTargets3[0] == hero);
		Assert.True(attackTargets3[1] == ally);
	}

	[Test]
	public void TestManyAeonStormcaller()
	{
		GameModel.SetCurSide(1);
		List<WarriorCard> attackTargets = GameModel.GetAttackTargets(true);
		Assert.AreEqual(2, attackTargets.Count);
		Assert.True(attackTargets[0] == hero);
		Assert.True(attackTargets[1] == ally);

		GameModel.AddAlly(testCard);
		WarriorCard testCard2 = new WarriorCard(CARD_NUMBER);
		GameModel.AddAlly(testCard2);
		GameModel.SetCurSide(1);
		List<WarriorCard> attackTargets2 = GameModel.GetAttackTargets(true);
		Assert.AreEqual(3, attackTargets2.Count);  //hero and two stormcallers
		// The list order follows the order of adding: the hero first, then each copy. The ordinary
		// ally is still left out.
		Assert.True(attackTargets2[0] == hero);
		Assert.True(attackTargets2[1] == testCard);
		Assert.True(attackTargets2[2] == testCard2);
	}
}
