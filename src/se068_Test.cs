/*
 * Tests card 68, attached to hero card 1, which heals the hero when it attacks. The hero is set to
 * 20 health and 4 attack and attacks a side-1 ally, ending at 22. After the attachment is removed,
 * another attack leaves health at 22.
 */
using UnityEngine;
using SharpUnit;

public class se068_Test : TestCase{

	private static int CARD_NUMBER = 68;
	private WarriorCard testCard;

	public se068_Test(){}

	public override void SetUp () {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown () {
	}

	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TargetHeroIsHealed() {
		WarriorCard hero1 = new WarriorCard(1, 0);
		GameModel.SetHero(hero1);
		hero1.curHealth = 20;
		hero1.attack = 4;
		GameModel.AddItem(testCard);
		testCard.SetTarget(hero1);
		testCard.OnCast();
		WarriorCard hero2 = new WarriorCard(1, 1);
		GameModel.SetHero(hero2);
		WarriorCard ally1 = new WarriorCard(21, 1);
		GameModel.AddAlly(ally1);
		hero1.SetTarget(ally1);
		GameModel.Attack(hero1, ally1);
		// Update(2.0f) on the attacked ally lets the attack resolve before health is read.
		ally1.Update(2.0f);
		Assert.AreEqual(22,hero1.curHealth);
		hero1.RemoveAttachCards();
		WarriorCard ally2 = new WarriorCard(22, 1);
		GameModel.AddAlly(ally2);
		ally2.curHealth = 2;
		hero1.SetTarget(ally2);
		GameModel.Attack(hero1, ally1);
		ally2.Update(2.0f);
		Assert.AreEqual(22,hero1.curHealth);
	}
}
