/*
 * Checks how card 27 changes the attack targets open to side 1. SetUp puts a hero and one plain
 * ally on each side. With side 1 to play, GetAttackTargets(true) lists side 0's hero and then its
 * ally. Adding one card 27 replaces the plain ally in that list, and removing it followed by a
 * model update brings the ally back. With two copies in play, both are listed after the hero in
 * the order they were added, and the plain ally is left out.
 */
using System;
using System.Collections.Generic;

using SharpUnit;

public class se027_Test : TestCase {

	public se027_Test() { }

	private WarriorCard testCard;
	private WarriorCard hero;
	private WarriorCard enemyHero;
	private WarriorCard ally;
	private WarriorCard enemyAlly;
	private static int CARD_NUMBER = 27;

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
		hero = new WarriorCard(1, 0);
		GameModel.SetHero(hero);
		enemyHero = new WarriorCard(1, 1);
		GameModel.SetHero(enemyHero);
		ally = new WarriorCard(21, 0);
		GameModel.AddAlly(ally);
		enemyAlly = new WarriorCard(21, 1);
		GameModel.AddAlly(enemyAlly);

	}

	public override void TearDown() { }

	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
  
	[Test]
	public void TestOneProtector() { 
		// The current side is set to 1 so the lists hold side 0's cards as targets.
		GameModel.SetCurSide(1);
		
		List<WarriorCard> list = GameModel.GetAttackTargets(true);
		Assert.AreEqual(2, list.Count);
		Assert.True(list[0] == hero);
		Assert.True(list[1] == ally);
		
		GameModel.AddAlly(testCard);
		GameModel.SetCurSide(1);
		list = GameModel.GetAttackTargets(true);
		Assert.AreEqual(2, list.Count);
		Assert.True(list[0] == hero);
		Assert.True(list[1] == testCard);
		
		GameModel.RemoveAlly(testCard);
		// The model is advanced after RemoveAlly, and only then is the list read again.
		GameModel.Update(1.0f);
		list = GameModel.GetAttackTargets(true);
		Assert.AreEqual(2, list.Count);
		Assert.True(list[0] == hero);
		Assert.True(list[1] == ally);
	}
  
	[Test]
	public void TestManyProtectors() { 
		GameModel.SetCurSide(1);
		
		List<WarriorCard> list = GameModel.GetAttackTargets(true);
		Assert.AreEqual(2, list.Count);
		Assert.True(list[0] == hero);
		Assert.True(list[1] == ally);
		
		GameModel.AddAlly(testCard);
		WarriorCard ally0 = new WarriorCard(CARD_NUMBER, 0);
		GameModel.AddAlly(ally0);
		GameModel.SetCurSide(1);
		list = GameModel.GetAttackTargets(true);
		// Three entries: the hero plus both copies of card 27, with no plain ally.
		Assert.AreEqual(3, list.Count);
		Assert.True(list[0] == hero);
		Assert.True(list[1] == testCard);
		Assert.True(list[2] == ally0);
	}
}
