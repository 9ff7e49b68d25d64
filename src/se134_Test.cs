/*
 * Tests card 134 by casting it on one allied card 21 and running one update step. The ally is
 * expected to be left at 1 health.
 */
using UnityEngine;
using SharpUnit;
using Newtonsoft.Json;

public class se134_Test:TestCase{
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
		testCard.SetTarget (GameModel.GetAlly (0));
		testCard.OnCast ();
		GameModel.GetAlly (0).Update (1);

		Assert.AreEqual (1, GameModel.GetAlly (0).curHealth);
	}

	static int CARD_NUMBER = 134;
	WarriorCard testCard;
}
