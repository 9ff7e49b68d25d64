/*
 * Tests card 127. A new GameModel is made before each test, and the cast test puts seven resources
 * in play, casts 127 from hand and expects the resource count to be unchanged.
 */
using UnityEngine;
using SharpUnit;
using Newtonsoft.Json;

public class se127_Test:TestCase{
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
	public void TestOnCard()
	{
		GameModel.AddHand (testCard);
		GameModel.AddResource (new WarriorCard (21, 0));
		GameModel.AddResource (new WarriorCard (21, 0));
		GameModel.AddResource (new WarriorCard (21, 0));
		GameModel.AddResource (new WarriorCard (21, 0));
		GameModel.AddResource (new WarriorCard (21, 0));
		GameModel.AddResource (new WarriorCard (21, 0));
		GameModel.AddResource (new WarriorCard (21, 0));

		// Confirms that all seven additions registered, so the count after the cast is compared
		// against a known starting value.
		Assert.AreEqual(7, GameModel.ResourcesCount());

		testCard.OnCast ();

		// Still 7 after the cast, so casting 127 is expected neither to spend nor to add
		// resources.
		Assert.AreEqual(7, GameModel.ResourcesCount());
	}

	static int CARD_NUMBER = 127;
	WarriorCard testCard;
}
