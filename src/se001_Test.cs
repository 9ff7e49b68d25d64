/*
 * Tests hero card 1's ability on side 0, with the hero set up fresh in SetUp. It checks which
 * enemy allies are offered as targets according to their castCost, and what using the ability does
 * to the chosen ally.
 */
using System;
using SharpUnit;
using SharpUnit.Decorators;
using System.Collections.Generic;


public class se001_Test : TestCase
{
    private WarriorCard testCard;

    public se001_Test() {}

    public override void SetUp ()
    {
        GameModel.model = new GameModel ();

        testCard = new WarriorCard (1, 0);
        GameModel.SetHero (testCard);
    }

    public override void TearDown ()
    {
    }

    [Test]
    public void TestValidTargets ()
    {
        WarriorCard enemy = new WarriorCard (1, 1);
        GameModel.SetHero (enemy);

        WarriorCard ally1 = new WarriorCard (21, 1); // cost 1
        ally1.castCost = 1;
        GameModel.AddAlly (ally1);

        WarriorCard ally2 = new WarriorCard (21, 1);
        ally2.castCost = 10;
        GameModel.AddAlly (ally2);

        List<WarriorCard> targets = testCard.GetAbilityTargets();
        // The enemy hero and the ally with castCost 10 are both left out; only the castCost-1 ally
        // is returned.
        Assert.AreEqual (1, targets.Count);
        Assert.True (targets [0] == ally1);
    }

    [Test]
    public void TestTargetIsDestroyed ()
    {
        WarriorCard ally1 = new WarriorCard (21, 1);
        GameModel.AddAlly (ally1);

        // The target is set before OnUseAbility receives it, and the ally must end at 0 health.
        testCard.SetTarget(ally1);
        testCard.OnUseAbility (ally1);

        Assert.AreEqual (0, ally1.curHealth);
    }
}
