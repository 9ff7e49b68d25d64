/*
 * Tests card 182 as an item for side 0. Attacking an enemy ally normally makes each side draw its
 * single deck card, while an attack on a card-36 ally draws nothing.
 */
using UnityEngine;
using SharpUnit;

public class se182_Test : TestCase
{
    private static int CARD_NUMBER = 182;

    private WarriorCard testCard;

    public se182_Test() { }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new WarriorCard(CARD_NUMBER, 0);
    }

    public override void TearDown()
    { }

    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestSpeacialCase()
    {
        WarriorCard a = new WarriorCard(1, 0);
        GameModel.SetHero(a);
        WarriorCard b = new WarriorCard(1, 1);
        GameModel.SetHero(b);
        GameModel.AddAlly(new WarriorCard(21, 1));
        GameModel.AddAlly(new WarriorCard(21, 0));
        WarriorCard deckOfEnemy = new WarriorCard(21, 0);
        WarriorCard deckOfAlly = new WarriorCard(23, 1);
        GameModel.AddDeck(deckOfEnemy);
        // AddDeck is called once with side 0 current and once with side 1 current. Side 0 is then
        // restored so that the item and the attack belong to it.
        GameModel.SetCurSide(1);
        GameModel.AddDeck(deckOfAlly);
        GameModel.SetCurSide(0);
        GameModel.AddItem(testCard);
        GameModel.Attack(a, GameModel.GetEnemyAlly(0));
        
        // Each deck held exactly one card, so one card in each hand and two empty decks mean one
        // draw per side.
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.AreEqual(1, GameModel.EnemyHandCount());
        Assert.True(GameModel.GetHand(0) == deckOfAlly);
        Assert.True(GameModel.GetEnemyHand(0) == deckOfEnemy);
        Assert.AreEqual(0, GameModel.EnemyDeckCount());
        Assert.AreEqual(0, GameModel.DeckCount());
    }

    [Test]
    public void TestAgainstArmoredAlly()
    {
        WarriorCard a = new WarriorCard(1, 0);
        GameModel.SetHero(a);
        WarriorCard b = new WarriorCard(1, 1);
        GameModel.SetHero(b);
       
        GameModel.AddAlly(new WarriorCard(36, 1));
        WarriorCard deckOfEnemy = new WarriorCard(21, 0);
        WarriorCard deckOfAlly = new WarriorCard(23, 1);
        GameModel.AddDeck(deckOfEnemy);
        GameModel.SetCurSide(1);
        GameModel.AddDeck(deckOfAlly);
        GameModel.SetCurSide(0);
        GameModel.AddItem(testCard);
        GameModel.Attack(a, GameModel.GetEnemyAlly(0));

        // Here the current hand is expected to stay empty and its deck to keep its one card, so no
        // draw happens.
        Assert.AreEqual(0, GameModel.HandCount());
        Assert.AreEqual(1, GameModel.DeckCount());
    }
}
