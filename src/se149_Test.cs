using SharpUnit;
using UnityEngine;

public class se149_Test : TestCase
{
	private static int CARD_NUMBER = 149;
	private WarriorCard testCard;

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
	public void TestUse()
	{
		GameModel.AddHand(testCard);
		WarriorCard hero = new WarriorCard(1, 0);
        // Starting the energy at 5 makes the expected 8 a gain of 3.
        hero.SetShadowEnergy(5);
		GameModel.SetHero(hero);
		GameModel.Cast(testCard);
		Assert.AreEqual(8, hero.shadowEnergy);
	}
}
