/*
 * Checks card 82 on a fresh GameModel. With an enemy hero and one enemy ally on the board,
 * GetTargets must return just the ally, so the hero is not a valid target. Casting attaches the
 * card, and after OnTurnStart and Update(2f) the ally must be at curHealth 2. RemoveAttachCards on
 * the enemy side then leaves no attachments.
 */
using System;
using System.Collections.Generic;
using SharpUnit;

public class se082_Test : TestCase
{
    static private int CARD_NUMBER = 82;

    // setup
    private WarriorCard testCard;
    public se082_Test() { }
    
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

        // Health is checked only after both calls, so the test does not show which of them applies
        // the change.
        testCard.OnTurnStart();
        ally.Update(2f);
        Assert.AreEqual(2, ally.curHealth);

        GameModel.SetCurSide(Side.ENEMY);
        ally.RemoveAttachCards();

        Assert.AreEqual(0, ally.attachedCards.Count);
    }
}
