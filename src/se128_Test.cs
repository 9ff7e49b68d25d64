/*
 * Tests card 128 on four allied card 21s that have been put in different states. Beforehand, card
 * 129 is cast on ally 0, ally 1 takes 1 damage and ally 3 takes 2, so the four allies start from
 * unequal health.
 */
using UnityEngine;
using SharpUnit;
using Newtonsoft.Json;

public class se128_Test:TestCase{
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
		GameModel.AddAlly (new WarriorCard (21, 0));
		GameModel.AddAlly (new WarriorCard (21, 0));

		WarriorCard adding = new WarriorCard (129, 0);

		adding.SetTarget (GameModel.GetAlly (0));
		adding.OnCast ();
		GameModel.GetAlly (0).Update (2);
		GameModel.GetAlly (1).Damage (1);
		GameModel.GetAlly (3).Damage (2);

		// Whatever each ally held before, all four are expected to end at exactly 1 health.
		testCard.OnCast ();

		Assert.AreEqual (1, GameModel.GetAlly (0).curHealth);
		Assert.AreEqual (1, GameModel.GetAlly (1).curHealth);
		Assert.AreEqual (1, GameModel.GetAlly (2).curHealth);
		Assert.AreEqual (1, GameModel.GetAlly (3).curHealth);

		// The same 129 instance is cast again, now on ally 1.
		adding.SetTarget (GameModel.GetAlly (1));
		adding.OnCast ();
		GameModel.GetAlly (1).Update (2);
		// From 1 health, attaching 129 and running two update steps is expected to raise ally 1 to
		// 6.
		Assert.AreEqual (6, GameModel.GetAlly (1).curHealth);
		GameModel.GetAlly (1).Damage (2);

		GameModel.AddAlly (new WarriorCard (21, 0));
		GameModel.GetAlly (2).Damage (10);
	}

	static int CARD_NUMBER = 128;
	WarriorCard testCard;
}
