/*
 * Tests that card 65, played as an item on hero card 1, raises the hero's health from 30 to 40,
 * and that RemoveAttachCards brings it back to 30.
 */
using UnityEngine;
using SharpUnit;

public class se065_Test : TestCase{

	private static int CARD_NUMBER = 65;
	private WarriorCard testCard;

	public se065_Test() {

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
	public void UsingItem() { 
		WarriorCard hero1 = new WarriorCard(1, 0);
		GameModel.SetHero(hero1);
		GameModel.AddItem(testCard);
		Assert.AreEqual(true, testCard.CanCast()); 
		testCard.OnCast();
		Assert.AreEqual(40,hero1.curHealth);
		hero1.RemoveAttachCards();
		Assert.AreEqual(30,hero1.curHealth);
	}



}
