/*
 * Checks card 81 on a fresh GameModel. With an enemy hero, an enemy ally and one self item on the
 * board, GetTargets must return only the self item. Casting attaches the card and lifts the item's
 * attack from 2 to 3. Once the enemy side is current, RemoveAttachCards empties the item's
 * attachments and attack falls back to 2, so the bonus lasts only while the card is attached.
 */
using System;
using System.Collections.Generic;
using SharpUnit;

public class se081_Test : TestCase
{
    static private int CARD_NUMBER = 81;

    // setup
    private WarriorCard testCard;
    public se081_Test() { }
    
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

        WarriorCard ally = new WarriorCard(21, Side.ENEMY);
        GameModel.AddAlly(ally);

        WarriorCard item = new WarriorCard(185, Side.SELF);
        GameModel.AddItem(item);

        List<WarriorCard> targets = testCard.GetTargets();
        Assert.AreEqual(1, targets.Count);
        Assert.True(targets[0] == item);
        
        testCard.SetTarget(item);
        testCard.OnCast();
        Assert.AreEqual(3, item.attack);
        Assert.True(item.attachedCards[0] == testCard);

        GameModel.SetCurSide(Side.ENEMY);
        item.RemoveAttachCards();

        Assert.AreEqual(0, item.attachedCards.Count);
        Assert.AreEqual(2, item.attack);

    }
}
