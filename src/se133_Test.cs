/*
 * Tests card 133, an attachment that adds health to an ally. Two allies must be valid targets, and
 * stripping attachments must remove the extra health.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;
using Newtonsoft.Json;

public class se133_Test:TestCase{
	public override void SetUp ()
	{
		GameModel.model = new GameModel ();
		testCard = new WarriorCard (CARD_NUMBER, 0);
	}

	public override void TearDown ()
	{
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestValidTarget()
	{
		WarriorCard card1 = new WarriorCard (21, 0);
		WarriorCard card2 = new WarriorCard (22, 0);
		GameModel.AddAlly (card1);
		GameModel.AddAlly (card2);

		Assert.True (testCard.CanCast ());
		List<WarriorCard> targets = testCard.GetTargets ();
		Assert.AreEqual (2, targets.Count);
		Assert.True (targets [0] == card1);
		Assert.True (targets [1] == card2);
	}

	[Test]
	public void TestOnCard()
	{
		WarriorCard itemCard = new WarriorCard (21, 0);
		GameModel.AddAlly (itemCard);

		testCard.SetTarget (itemCard);
		testCard.OnCast ();

		// 3 damage is expected to leave the buffed ally at 2.
		itemCard.Damage (3);
		Assert.True (itemCard.curHealth == 2);
		// RemoveAttachCards is expected to empty attachedCards completely.
		itemCard.RemoveAttachCards ();
		Assert.AreEqual (0, itemCard.attachedCards.Count);
		// With the attachment gone, 2 more damage is expected to bring the ally to exactly 0.
		itemCard.Damage (2);
		Assert.AreEqual (0, itemCard.curHealth);
	}

	static int CARD_NUMBER = 133;
	WarriorCard testCard;
}
