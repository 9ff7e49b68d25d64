/*
 * Checks that card 28, which starts at 3 health, is brought to 0 by every kind of hit tried here.
 * An enemy card 71 with 0 attack does it through its cast effect. Card 21 and card 45, each with
 * attack 3, do it by attacking, and card 45's ability does it too.
 */
using SharpUnit;

public class se028_Test : TestCase {

	public se028_Test() { }
	
	private WarriorCard testCard;
	private static int CARD_NUMBER = 28;
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown() { }

	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
	

	[Test]
	public void AbiliyAttack() {
		WarriorCard allyCard = new WarriorCard(71, 1);
		WarriorCard threeHealthCard = new WarriorCard(28, 0);
		GameModel.AddAlly(threeHealthCard);
		GameModel.AddAlly(allyCard);
		Assert.AreEqual(3, threeHealthCard.curHealth);
		// With 0 attack, the loss of health must come from OnCast on the set target and not from
		// the attack value.
		Assert.AreEqual(0, allyCard.attack);
		allyCard.SetTarget(threeHealthCard);
		allyCard.OnCast();
		Assert.AreEqual(0, threeHealthCard.curHealth);
		
	}
	
	[Test]
	public void AllyAttack() {
		WarriorCard oneAttack = new WarriorCard(21, 1);
		WarriorCard threeHealthCard = new WarriorCard(28, 0);
		GameModel.AddAlly(oneAttack);
		GameModel.AddAlly(threeHealthCard);
		Assert.AreEqual(3, threeHealthCard.curHealth);
		Assert.AreEqual(3, oneAttack.attack);
		GameModel.Attack(oneAttack, threeHealthCard);
		Assert.AreEqual(0, threeHealthCard.curHealth);
		
		WarriorCard threeAttackCard = new WarriorCard(45, 1);
		threeHealthCard = new WarriorCard(28, 0);
		Assert.AreEqual(3, threeAttackCard.attack);
		Assert.AreEqual(3, threeHealthCard.curHealth);
		GameModel.AddAlly(threeAttackCard);
		GameModel.AddAlly(threeHealthCard);
		GameModel.Attack(threeAttackCard, threeHealthCard);
		Assert.AreEqual(0, threeHealthCard.curHealth);
		// The last card 28 is never added as an ally, yet card 45's ability still brings it to 0.
		threeHealthCard = new WarriorCard(28, 0);
		Assert.AreEqual(3, threeHealthCard.curHealth);
		threeAttackCard.SetTarget(threeHealthCard);
		threeAttackCard.OnUseAbility(threeHealthCard);
		Assert.AreEqual(0, threeHealthCard.curHealth);
		
	}

}
