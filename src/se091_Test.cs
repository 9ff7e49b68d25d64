/*
 * Checks card 91 on a fresh GameModel. TestGetTargets expects no targets while the self hero and
 * allies are undamaged, and after damage expects only the damaged ones, hero first. TestUse puts
 * two attachments from other cards on a damaged self ally, then attaches and casts card 91 on it.
 * After Update(5f) the ally's health must be back from 2 to 4 and every attachment gone, card 91's
 * own included.
 */
using System;
using System.Collections.Generic;
using SharpUnit;

public class se091_Test : TestCase
{
    static private int CARD_NUMBER = 91;

    // setup
    private WarriorCard testCard;
    public se091_Test() { }
    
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
    public void TestGetTargets() {
        
        WarriorCard hero = new WarriorCard(1, Side.SELF);
        GameModel.SetHero(hero);
        WarriorCard ally1 = new WarriorCard(21, Side.SELF);
        GameModel.AddAlly(ally1);
        WarriorCard ally2 = new WarriorCard(26, Side.SELF);
        GameModel.AddAlly(ally2);

        Assert.AreEqual(0, testCard.GetTargets().Count);
        hero.Damage(2);
        ally2.Damage(2);
        List<WarriorCard> targets = testCard.GetTargets();
        // ally1 was never damaged, so it must be left out even though it is a self ally.
        Assert.AreEqual(2, targets.Count);
        Assert.True(targets[0] == hero);
        Assert.True(targets[1] == ally2);
    }

    [Test]
    public void TestUse() {

        WarriorCard hero = new WarriorCard(1, Side.SELF);
        GameModel.SetHero(hero);
        WarriorCard enemydummyhero = new WarriorCard(1, Side.ENEMY);
        GameModel.SetHero(enemydummyhero);
        WarriorCard ally1 = new WarriorCard(21, Side.SELF);
        GameModel.AddAlly(ally1);
        ally1.Damage(2);
        Assert.AreEqual(2, ally1.curHealth);

        WarriorCard A = new WarriorCard(92, Side.SELF);
        A.SetTarget(ally1);
        A.OnCast();
        WarriorCard C = new WarriorCard(73, Side.ENEMY);
        C.SetTarget(ally1);
        C.OnCast();

        Assert.AreEqual(2, ally1.attachedCards.Count);
        Assert.True(ally1.attachedCards[0] == A);
        Assert.True(ally1.attachedCards[1] == C);

        // AttachCard runs before SetTarget and OnCast, making card 91 the third attachment when
        // its effect resolves.
        ally1.AttachCard(testCard);
        testCard.SetTarget(ally1);
        testCard.OnCast();

        ally1.Update(5f);

        Assert.AreEqual(4, ally1.curHealth);
        Assert.AreEqual(0, ally1.attachedCards.Count);
    }
}
