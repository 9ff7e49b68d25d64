/*
 * Tests for card 67, which sets the attack of its target to 0 for as long as it stays attached.
 * One test shows that removing attachments restores the base attack. The other applies card 154
 * first and passes turns to show the reduction still wins.
 */
using UnityEngine;
using SharpUnit;

public class se067_Test : TestCase
{

	private static int CARD_NUMBER = 67;
	private WarriorCard testCard;

	public se067_Test()
	{

	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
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
	public void TargetAttackIsReduced()
	{
		WarriorCard hero1 = new WarriorCard(1, 0);
		GameModel.SetHero(hero1);
		WarriorCard hero2 = new WarriorCard(1, 1);
		GameModel.SetHero(hero2);
		GameModel.AddHand(testCard);
		WarriorCard ally1 = new WarriorCard(21, 1);
		GameModel.AddAlly(ally1);
		testCard.SetTarget(ally1);
		testCard.OnCast();
		// A side-1 ally with 3 base attack drops to 0.
		Assert.AreEqual(0, ally1.attack);
		ally1.RemoveAttachCards();
		Assert.AreEqual(3, ally1.attack);
	}

	[Test]
	public void TestWithExtraSharp()
	{
		GameModel.AddHand(testCard);
		WarriorCard ally1 = new WarriorCard(21, 1);
		GameModel.AddAlly(ally1);
		WarriorCard sharpenToTheUsed = new WarriorCard(154, 1);
		GameModel.AddHand(sharpenToTheUsed);
		GameModel.SetCurSide(1);
		GameModel.Cast(sharpenToTheUsed);
		sharpenToTheUsed.SetTarget(ally1);
		sharpenToTheUsed.OnCast();
		// Card 154 raises the ally from 3 to 5 attack before card 67 is cast.
		Assert.AreEqual(5, ally1.attack);
		GameModel.SetCurSide(0);
		testCard.SetTarget(ally1);
		testCard.OnCast();
		Assert.AreEqual(0, ally1.attack);
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		// After four EndTurn calls exactly one card is still attached and attack is still 0.
		Assert.AreEqual(1, ally1.attachedCards.Count);
		Assert.AreEqual(0, ally1.attack);
		ally1.RemoveAttachCards();
		// RemoveAttachCards clears every attachment, so attack returns to the base 3, not the
		// boosted 5.
		Assert.AreEqual(3, ally1.attack);
	}
}
