/*
 * Tests that hero card 7's ability removes every card attached to an enemy ally. Two side-1 items
 * are added, each targeted at the ally and attached directly with AttachCard, so the ally starts
 * with two attachments. The hero then calls StartTargeting, SetTarget and OnUseAbility in that
 * order.
 */
using System;
using SharpUnit;
using SharpUnit.Decorators;

public class se007_Test : TestCase
{
    private static int CARD_NUMBER = 7;
    private WarriorCard testCard;

    public se007_Test() {}

    public override void SetUp ()
    {
        GameModel.model = new GameModel ();

        testCard = new WarriorCard (7, 0);
        GameModel.SetHero (testCard);
    }

    public override void TearDown ()
    {
    }

    [Test]
    public void TestSetup ()
    {
        Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void EffectIsRemoved ()
    {
        WarriorCard enemy = new WarriorCard (5, 1);
        GameModel.SetHero (enemy);

        WarriorCard ally1 = new WarriorCard (21, 1); // cost 1
        GameModel.AddAlly (ally1);

        WarriorCard item1 = new WarriorCard (74, 1); // +1 attack
        GameModel.AddItem (item1);

        WarriorCard item2 = new WarriorCard (73, 1); // -1 attack
        GameModel.AddItem (item2);

        item1.SetTarget (ally1);
        item2.SetTarget (ally1);

        // Attachment is done by hand here rather than through GameModel.Cast, giving the count of
        // 2 asserted below.
        ally1.AttachCard (item1);
        ally1.AttachCard (item2);

        // With 5 shadow energy the ability must be usable before the targeting sequence starts.
        testCard.shadowEnergy = 5;
        Assert.AreEqual (true, testCard.CanUseAbility());
        Assert.AreEqual (2, ally1.attachedCards.Count);

        testCard.StartTargeting();
        testCard.SetTarget(ally1);
        testCard.OnUseAbility (ally1);

        Assert.AreEqual (0, ally1.attachedCards.Count);
    }
}
