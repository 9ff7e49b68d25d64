/*
 * Checks card 18's ability, which removes targets. With side 1 to play and a card 71 in side 1's
 * hand, the attack-target list and that card's own target list each hold one entry. After card 18
 * uses its ability, both lists are empty.
 */
using System;
using System.Collections.Generic;

using SharpUnit;

public class se018_Test : TestCase {

	public se018_Test() { }
	private WarriorCard testCard;
	private static int CARD_NUMBER = 18;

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
	public void TestOnAbility() {
		GameModel.SetCurSide(1);
		WarriorCard allyCard = new WarriorCard(71, 1);
		GameModel.AddHand(allyCard);
		
		List<WarriorCard> testList;
		testList = GameModel.GetAttackTargets(false);
		Assert.AreEqual(1, testList.Count);
		testList = allyCard.GetTargets();
		Assert.AreEqual(1, testList.Count);
		
		// The ability is called directly, with no energy set, no target set and no CanUseAbility
		// check, so only its effect is being tested.
		testCard.OnUseAbility(testCard);
		
		testList = GameModel.GetAttackTargets(false);
		Assert.AreEqual(0, testList.Count);
		testList = allyCard.GetTargets();
		Assert.AreEqual(0, testList.Count);
	}
}
