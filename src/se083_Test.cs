/*
 * Checks card 83 on a fresh GameModel, with the same board and steps as the card 82 test except
 * that Update is given 1f. GetTargets must offer only the enemy ally, not the enemy hero. Casting
 * attaches the card, and after OnTurnStart and Update(1f) the ally must be at curHealth 2.
 * Switching to the enemy side and calling RemoveAttachCards must leave the ally with no
 * attachments.
 */
using System;
using System.Collections.Generic;
using SharpUnit;

public class se083_Test : TestCase
{
    static private int CARD_NUMBER = 83;

    // setup
    private WarriorCard testCard;
    public se083_Test() { }
    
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

        List<WarriorCard> targets = testCard.GetTargets();
        Assert.AreEqual(1, targets.Count);
        Assert.True(targets[0] == ally);

        testCard.SetTarget(ally);
        testCard.OnCast();
        Assert.True(ally.attachedCards[0] == testCard);

        testCard.OnTurnStart();
        ally.Update(1f);
        Assert.AreEqual(2, ally.curHealth);

        GameModel.SetCurSide(Side.ENEMY);
        ally.RemoveAttachCards();

        Assert.AreEqual(0, ally.attachedCards.Count);
    }
}
