/*
 * Checks card 84 on a fresh GameModel. The card needs no target: CanCast is true before casting,
 * OnCast attaches it to the self hero, and CanCast is false afterwards. With the card attached,
 * the hero attacks two enemy allies in a row and is exhausted only after the second attack, with
 * each ally ending at curHealth 2.
 */
using System;
using SharpUnit;

public class se084_Test : TestCase
{
    static private int CARD_NUMBER = 84;

    // setup
    private WarriorCard testCard;
    public se084_Test() { }
    
    // called before every test method is called
    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new WarriorCard(CARD_NUMBER, 0);
    }

    // called after every test method is called
    public override void TearDown() {
    }
    
    
    
    [Test]
	public void TestSetup() {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestAll() {

        WarriorCard enemyhero = new WarriorCard(13, Side.ENEMY);
        GameModel.SetHero(enemyhero);
        WarriorCard hero = new WarriorCard(1, Side.SELF);
        GameModel.SetHero(hero);

        WarriorCard item = new WarriorCard(185, Side.SELF);
        GameModel.AddItem(item);

        WarriorCard ally1 = new WarriorCard(21, Side.ENEMY);
        GameModel.AddAlly(ally1);
        WarriorCard ally2 = new WarriorCard(21, Side.ENEMY);
        GameModel.AddAlly(ally2);

        Assert.True(testCard.CanCast()); // no targeting needed
        testCard.OnCast();
        Assert.True(hero.attachedCards[0] == testCard);
        // CanCast is false once the card sits on the hero, so the same card cannot be cast again
        // while attached.
        Assert.False(testCard.CanCast());

        GameModel.Attack(GameModel.GetHero(), ally1);
        Assert.False(GameModel.GetHero().isExhausted);
        GameModel.Attack(GameModel.GetHero(), ally2);
        Assert.True(GameModel.GetHero().isExhausted);
        Assert.AreEqual(2, ally1.curHealth);
        Assert.AreEqual(2, ally2.curHealth);

        GameModel.SetCurSide(Side.ENEMY);
        ally1.RemoveAttachCards();
        Assert.AreEqual(0, ally1.attachedCards.Count);

    }
}
