/*
 * Tests card 129, which buffs one ally's health. It checks that both allies are offered as targets
 * in insertion order, and that the buff can be stripped off again.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;
using Newtonsoft.Json;

public class se129_Test:TestCase{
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
	public void TestOnCast()
	{
		GameModel.AddAlly (new WarriorCard (21, 0));
		GameModel.AddAlly (new WarriorCard (21, 0));

		Assert.True (testCard.CanCast ());

		List<WarriorCard> targets = testCard.GetTargets ();

		// GetTargets is expected to return exactly the two allies, in the order AddAlly received
		// them.
		Assert.True (targets.Count == 2);
		Assert.True (targets[0] == GameModel.GetAlly(0));
		Assert.True (targets[1] == GameModel.GetAlly(1));

		testCard.SetTarget (GameModel.GetAlly (0));
		testCard.OnCast ();
		// Two update steps are run after the cast, before the health is read.
		GameModel.GetAlly (0).Update (2);

		// With 129 attached, the ally is expected to show 9 for both max and current health.
		Assert.AreEqual (9, GameModel.GetAlly (0).maxHealth);
		Assert.AreEqual (9, GameModel.GetAlly (0).curHealth);

		GameModel.GetAlly (0).Damage(7);
		GameModel.GetAlly(0).RemoveAttachCards();
		// After 7 damage the ally has 2 health left, and removing the attachment is expected to
		// take it to 0. The buff therefore has to come off current health as well as the maximum.
		Assert.AreEqual (0, GameModel.GetAlly (0).curHealth);
	}

	static int CARD_NUMBER = 129;
	WarriorCard testCard;
}
