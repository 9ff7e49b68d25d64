/*
 * Checks card 19, which SetUp gives 10 shadow energy before making it hero. Its targets are its
 * own side's allies, listed in the order they were added. The ability is refused while the card is
 * at full health. After the card takes 6 damage, using it on an ally brings that ally to 0 health
 * and leaves the card at 27 once both have been updated. The AI test checks that the ally with 2
 * damage is the one chosen.
 */
using System;
using System.Collections.Generic;

using SharpUnit;

public class se019_Test : TestCase {

	public se019_Test() { }

	private WarriorCard testCard;
	private static int CARD_NUMBER = 19;

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
		testCard.shadowEnergy = 10;
		GameModel.SetHero(testCard);
	}

	public override void TearDown() { }

	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestValidTargetFriendlyAllies() {
		WarriorCard allyCard = new WarriorCard(21, 0);
		GameModel.AddAlly(allyCard);
		WarriorCard allyCardOne = new WarriorCard(21, 0);
		GameModel.AddAlly(allyCardOne);
		
		List<WarriorCard> targets = testCard.GetAbilityTargets();
		Assert.AreEqual(2, targets.Count);
		Assert.True(targets[0] == allyCard);
		Assert.True(targets[1] == allyCardOne);
	}

	[Test]
	public void TestOnUseAbility() {
		WarriorCard allyCard = new WarriorCard(21, 0);
		GameModel.AddAlly(allyCard);
		WarriorCard allyCardOne = new WarriorCard(21, 0);
		GameModel.AddAlly(allyCardOne);
		
		// Test that the ability cannot be used at full health
		Assert.False(testCard.CanUseAbility());
		
		// Exhaustion is cleared so that the next check turns only on the card's health.
		testCard.SetAbilityExhausted(false);
		testCard.Damage(6, 0.0f);
		Assert.True(testCard.CanUseAbility());
		
		testCard.SetTarget(allyCard);
		testCard.OnUseAbility(allyCard);
		allyCard.Update(1.0f);
		// The card's health is read only after Update(3.0f), a longer step than the ally's 1.0.
		testCard.Update(3.0f);
		Assert.AreEqual(0, allyCard.curHealth);
		Assert.AreEqual(27, testCard.curHealth);
	}
	

	[Test]
	public void Test_AI_PickBestTarget() {
		WarriorCard allyCard = new WarriorCard(21, 0);
		GameModel.AddAlly(allyCard);
		WarriorCard allyCardOne = new WarriorCard(21, 0);
		GameModel.AddAlly(allyCardOne);
		allyCard.Damage(2, 0.0f);
		testCard.Damage(6, 0.0f);
		// Only the ally damaged by 2 is brought to 0, while the other ally stays at 4, so the AI
		// picked the damaged ally.
		testCard.SetTarget(testCard.AI_PickBestTarget());
		testCard.OnUseAbility(testCard);
		allyCard.Update(1.0f);
		testCard.Update(3.0f);
		Assert.AreEqual(0, allyCard.curHealth);
		Assert.AreEqual(27, testCard.curHealth);
		Assert.AreEqual(4, allyCardOne.curHealth);
	}
}
