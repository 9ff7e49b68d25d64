using System;
using System.Collections.Generic;
using SharpUnit;

/// <summary>
/// Tests card 86: the hero it is cast on cannot be chosen as an attack target until the end of the
/// turn.
/// </summary>
public class se086_Test : TestCase
{
    static private int CARD_NUMBER = 86;

    // setup
    private WarriorCard testCard;
    public se086_Test() { }
    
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
    public void TestUse() {

        WarriorCard hero = new WarriorCard(3, Side.SELF);
        GameModel.SetHero(hero);
        WarriorCard ally = new WarriorCard(26, Side.SELF);
        GameModel.AddAlly(ally);

        WarriorCard enemydummyhero = new WarriorCard(1, Side.ENEMY);
        GameModel.SetHero(enemydummyhero);
        WarriorCard enemy_ally = new WarriorCard(21, Side.ENEMY);
        GameModel.AddAlly(enemy_ally);

        GameModel.SetCurSide(Side.ENEMY);
        
        // Checked from the enemy's side: before the cast, both our hero and our ally can be
        // attacked, hero first.
        List<WarriorCard> targets = GameModel.GetAttackTargets(true); // just to make sure it can attack everything

        Assert.AreEqual(2, targets.Count);
        Assert.True(targets[0] == hero);
        Assert.True(targets[1] == ally);

        GameModel.SetCurSide(Side.SELF);

        testCard.SetTarget(hero);
        testCard.OnCast();

        GameModel.SetCurSide(Side.ENEMY);
        
        targets = GameModel.GetAttackTargets(true); // just to make sure it can attack everything

        // After the cast only the ally remains a target.
        Assert.AreEqual(1, targets.Count);
        Assert.True(targets[0] == ally);

        // After EndTurn the protection has gone and both targets come back in the same order.
        GameModel.EndTurn();
        GameModel.SetCurSide(Side.ENEMY);
        
        targets = GameModel.GetAttackTargets(true); // just to make sure it can attack everything

        Assert.AreEqual(2, targets.Count);
        Assert.True(targets[0] == hero);
        Assert.True(targets[1] == ally);
    }
}
