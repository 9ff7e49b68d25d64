/*
 * Tests for card 78, which damages every hero and ally on both sides. TestOnCard shows each hero
 * dropping from 30 to 25 and every card-21 ally dropping to 0. TestAIAction checks AI_ActionScore
 * in three board states, using exact float equality.
 */
using UnityEngine;
using SharpUnit;

public class se078_Test : TestCase{

	private static int CARD_NUMBER = 78;
	private WarriorCard testCard;

	public se078_Test() {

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
	public void TestOnCard()
	{
		GameModel.SetHero(new WarriorCard(1, 1));
		GameModel.SetHero(new WarriorCard(1, 0));
		GameModel.AddAlly(new WarriorCard(21, 0));
		GameModel.AddAlly(new WarriorCard(21, 0));
		GameModel.AddAlly(new WarriorCard(21, 1));
		GameModel.AddHand(testCard);
		testCard.OnCast();
		// Both heroes lose 5 health, whichever side owns them.
		Assert.AreEqual(25, GameModel.GetEnemyHero().curHealth);
		Assert.AreEqual(25, GameModel.GetHero().curHealth);
		Assert.AreEqual(0, GameModel.GetAlly(0).curHealth);
		Assert.AreEqual(0, GameModel.GetAlly(1).curHealth);
		Assert.AreEqual(0, GameModel.GetEnemyAlly(0).curHealth);
	}

	[Test]
	public void TestAIAction()
	{
		GameModel.SetHero(new WarriorCard(1, 1));
		GameModel.SetHero(new WarriorCard(1, 0));
		GameModel.AddAlly(new WarriorCard(21, 0));
		GameModel.AddAlly(new WarriorCard(21, 0));
		GameModel.AddAlly(new WarriorCard(21, 1));
		GameModel.AddHand(testCard);
		// On an even board the score is -2.4.
		Assert.AreEqual(-2.4f, testCard.AI_ActionScore());
		GameModel.GetEnemyHero().Damage(26, 0f);
		// With the enemy hero damaged by 26, the score becomes 17.6.
		Assert.AreEqual(17.6f, testCard.AI_ActionScore());
		GameModel.GetHero().Damage(26, 0f);
		// With both heroes damaged by 26, the score falls to -22.4.
		Assert.AreEqual(-22.4f, testCard.AI_ActionScore());
	}
}
