/*
 * Checks card 80 against a fresh GameModel that SetUp installs before every test. TestAll puts one
 * self ally, an enemy hero and two enemy allies on the board. It expects GetTargets to list only
 * the two enemy allies, in the order they were added, and AI_PickBestTarget to choose the one with
 * castCost 5 over the one with 2. Casting then attaches the card to that ally and stops it from
 * attacking and defending. OnTurnStart, run on both sides, removes the attachment and restores
 * both abilities.
 */
using System;
using System.Collections.Generic;
using SharpUnit;

public class se080_Test : TestCase
{
    static private int CARD_NUMBER = 80;

    // setup
    private WarriorCard testCard;
    public se080_Test() { }
    
    // called before every test method is called
    public override void SetUp() {
        // GameModel.model is static, so replacing it here is what keeps board state from one test
        // out of the next.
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

        WarriorCard ally = new WarriorCard(21, Side.SELF);
        GameModel.AddAlly(ally);

        WarriorCard hero = new WarriorCard(13, Side.ENEMY);
        GameModel.SetHero(hero);

        WarriorCard europe = new WarriorCard(21, Side.ENEMY);
        europe.castCost = 5;
        GameModel.AddAlly(europe);

        WarriorCard north_america = new WarriorCard(21, Side.ENEMY);
        north_america.castCost = 2;
        GameModel.AddAlly(north_america);

        GameModel.GetEnemyAlly(0).isExhausted = false;
        GameModel.GetEnemyAlly(1).isExhausted = false;
        List<WarriorCard> targets = testCard.GetTargets();
        Assert.AreEqual(2, targets.Count);
        Assert.True(targets[0] == europe);
        Assert.True(targets[1] == north_america);

        targets.Clear();
        targets.Add(testCard.AI_PickBestTarget());
        Assert.AreEqual(1, targets.Count);
        Assert.True(targets[0] == europe);

        testCard.SetTarget(europe);
        testCard.OnCast();
        Assert.AreEqual(1, europe.attachedCards.Count);
        Assert.True(europe.attachedCards[0] == testCard);
        Assert.False(europe.CanAttack());
        Assert.False(europe.CanDefend());

        testCard.OnTurnStart();

        GameModel.SetCurSide(Side.ENEMY); // also try turnstart of the other side in the mix
        testCard.OnTurnStart();
        
        Assert.AreEqual(0, europe.attachedCards.Count);
        Assert.True(europe.CanAttack());
        Assert.True(europe.CanDefend());

    }
}
