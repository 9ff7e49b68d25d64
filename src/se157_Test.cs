using SharpUnit;
using UnityEngine;

public class se157_Test : TestCase
{
	private static int CARD_NUMBER = 157;
	private WarriorCard testCard;
	private WarriorCard hero;
	private WarriorCard enemyHero; 

	public override void SetUp()
	{
        GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);


        hero = new WarriorCard(1, 0);
        GameModel.SetHero(hero);
        enemyHero = new WarriorCard(1, 1);
        GameModel.SetHero(enemyHero);

        WarriorCard own1 = new WarriorCard(21);
        WarriorCard own2 = new WarriorCard(21);
        WarriorCard own3 = new WarriorCard(22);
        WarriorCard own4 = new WarriorCard(22);
        // The current side is switched before each group is added, so each group goes to the
        // matching side's deck.
        GameModel.SetCurSide(0);

        
        GameModel.AddDeck(own1);
        GameModel.AddDeck(own2);
        GameModel.AddDeck(own3);
        GameModel.AddDeck(own4);

        Assert.AreEqual(4, GameModel.DeckCount());

        WarriorCard enemyOwn1 = new WarriorCard(21, 1);
        WarriorCard enemyOwn2 = new WarriorCard(21, 1);
        WarriorCard enemyOwn3 = new WarriorCard(22, 1);
        WarriorCard enemyOwn4 = new WarriorCard(22, 1);
        GameModel.SetCurSide(1);

        GameModel.AddDeck(enemyOwn1);
        GameModel.AddDeck(enemyOwn2);
        GameModel.AddDeck(enemyOwn3);
        GameModel.AddDeck(enemyOwn4);

        // Eight cards have been added, but each check sees 4, so DeckCount counts one side's deck
        // and not both.
        Assert.AreEqual(4, GameModel.DeckCount());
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
	public void TestLessOrEqualMaximum()
	{
        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);

		GameModel.Cast(testCard);

        // From an empty hand and a four-card deck, each side is expected to end with 3 cards.
        Assert.AreEqual(3, GameModel.HandCount());
        Assert.AreEqual(3, GameModel.EnemyHandCount());
	}

	[Test]
	public void TestMoreMaximum()
	{
        // Each side starts here with five cards in hand, compared with none in
        // TestLessOrEqualMaximum.
        WarriorCard own1 = new WarriorCard(21);
        WarriorCard own2 = new WarriorCard(21);
        WarriorCard own3 = new WarriorCard(21);
        WarriorCard own4 = new WarriorCard(21);
        WarriorCard own5 = new WarriorCard(21);
        GameModel.SetCurSide(0);

        GameModel.AddHand(own1);
        GameModel.AddHand(own2);
        GameModel.AddHand(own3);
        GameModel.AddHand(own4);
        GameModel.AddHand(own5);

        WarriorCard enemyOwn1 = new WarriorCard(21, 1);
        WarriorCard enemyOwn2 = new WarriorCard(21, 1);
        WarriorCard enemyOwn3 = new WarriorCard(21, 1);
        WarriorCard enemyOwn4 = new WarriorCard(21, 1);
        WarriorCard enemyOwn5 = new WarriorCard(21, 1);
        GameModel.SetCurSide(1);

        GameModel.AddHand(enemyOwn1);
        GameModel.AddHand(enemyOwn2);
        GameModel.AddHand(enemyOwn3);
        GameModel.AddHand(enemyOwn4);
        GameModel.AddHand(enemyOwn5);
        // Side 0 is made current again before the card is added and cast, as in the first test.
        GameModel.SetCurSide(0);

        GameModel.AddHand(testCard);

		GameModel.Cast(testCard);

        // Each side goes from 5 to 7 here but from 0 to 3 in the first test, so the gain is not a
        // flat count. The expected totals are 3 and 7.
        Assert.AreEqual(7, GameModel.HandCount());
        Assert.AreEqual(7, GameModel.EnemyHandCount());

	}
}
