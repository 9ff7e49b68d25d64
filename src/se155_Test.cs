using SharpUnit;
using UnityEngine;

public class se155_Test : TestCase
{
	private static int CARD_NUMBER = 155;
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
	public void TestCast()
	{
        WarriorCard card1 = new WarriorCard(26);
        WarriorCard card2 = new WarriorCard(26);
        WarriorCard card3 = new WarriorCard(26);
        WarriorCard card4 = new WarriorCard(26);
        WarriorCard card5 = new WarriorCard(26);
        GameModel.AddDeck(card1);
        GameModel.AddDeck(card2);
        GameModel.AddDeck(card3);
        GameModel.AddDeck(card4);
        GameModel.AddDeck(card5);

        WarriorCard enemyCard1 = new WarriorCard(26, 1);
        WarriorCard enemyCard2 = new WarriorCard(26, 1);
        WarriorCard enemyCard3 = new WarriorCard(26, 1);
        WarriorCard enemyCard4 = new WarriorCard(26, 1);
        WarriorCard enemyCard5 = new WarriorCard(26, 1);
        GameModel.SetCurSide(1);
        GameModel.AddDeck(enemyCard1);
        GameModel.AddDeck(enemyCard2);
        GameModel.AddDeck(enemyCard3);
        GameModel.AddDeck(enemyCard4);
        GameModel.AddDeck(enemyCard5);

        Assert.AreEqual(5, GameModel.DeckCount());
        Assert.AreEqual(5, GameModel.EnemyDeckCount());
        Assert.AreEqual(0, GameModel.HandCount());
        Assert.AreEqual(0, GameModel.EnemyHandCount());
        WarriorCard hero = new WarriorCard(1, 0);
        GameModel.SetHero(hero);
        WarriorCard enemyHero = new WarriorCard(1, 1);
        GameModel.SetHero(enemyHero);
		// The turn counter is set to 1 and side 1 is made current. The next EndTurn then draws for
		// side 0: its deck goes from 5 to 4 and its hand from 0 to 1, while side 1 is unchanged.
		GameModel.turnCounter = 1;
        GameModel.SetCurSide(1);
        GameModel.EndTurn();

        Assert.AreEqual(4, GameModel.DeckCount());
        Assert.AreEqual(5, GameModel.EnemyDeckCount());
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.AreEqual(0, GameModel.EnemyHandCount());

        // This EndTurn gives side 1 its single draw, leaving both sides with a deck of 4 and a
        // hand of 1.
        GameModel.EndTurn();

        Assert.AreEqual(4, GameModel.DeckCount());
        Assert.AreEqual(4, GameModel.EnemyDeckCount());
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.AreEqual(1, GameModel.EnemyHandCount());

        testCard.OnCast();

        // After the cast, side 0 draws two: deck 4 to 2, hand 1 to 3.
        GameModel.EndTurn();

        Assert.AreEqual(2, GameModel.DeckCount());
        Assert.AreEqual(4, GameModel.EnemyDeckCount());
        Assert.AreEqual(3, GameModel.HandCount());
        Assert.AreEqual(1, GameModel.EnemyHandCount());
        // Side 1 then draws two as well, so the effect covers both players and not only the
        // caster.
        GameModel.EndTurn();

        Assert.AreEqual(2, GameModel.DeckCount());
        Assert.AreEqual(2, GameModel.EnemyDeckCount());
        Assert.AreEqual(3, GameModel.HandCount());
        Assert.AreEqual(3, GameModel.EnemyHandCount());

	}
}
