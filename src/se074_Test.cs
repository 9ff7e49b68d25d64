/*
 * Tests card 74 with two targets set by separate SetTarget calls. The cast damages both: the enemy
 * hero goes from 30 to 27 and the ally to 1 health. Exactly one card ends up in the graveyard.
 */
using UnityEngine;
using SharpUnit;

public class se074_Test : TestCase{

	private static int CARD_NUMBER = 74;
	private WarriorCard testCard;

	public se074_Test() {

	}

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
	public void TargetAlliesAreDamaged() {
		WarriorCard hero1 = new WarriorCard(1, 0);
		GameModel.SetHero(hero1);
		WarriorCard hero2 = new WarriorCard(1, 1);
		GameModel.SetHero(hero2);
		GameModel.AddItem(testCard);
		WarriorCard ally1 = new WarriorCard(21, 1);
		GameModel.AddAlly(ally1);
		
		testCard.SetTarget(ally1);
		testCard.SetTarget(hero2);
		testCard.OnCast();
		// Each target is updated on its own so its damage resolves before health is checked.
		ally1.Update(2.0f);
		hero2.Update(2.0f);
		Assert.AreEqual(27,hero2.curHealth);
		Assert.AreEqual(1,ally1.curHealth);
		Assert.AreEqual(1, GameModel.GraveyardCount());
	}

}
