/*
 * Tests card 184 as an item: mana is spent on two casts, and each later hero attack on an enemy
 * ally is expected to give mana back.
 */
using UnityEngine;
using SharpUnit;

public class se184_Test : TestCase
{
    private static int CARD_NUMBER = 184;

    private WarriorCard testCard;

    public se184_Test() { }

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
        GameModel.AddAlly(new WarriorCard(21, 1));
        // Five resource cards back the mana the casts draw from. The asserts imply 5 − 2 = 3 after
        // the first cast and 3 − 2 = 1 after the second.
        GameModel.AddResource(new WarriorCard(21, 0));
        GameModel.AddResource(new WarriorCard(21, 0));
        GameModel.AddResource(new WarriorCard(21, 0));
        GameModel.AddResource(new WarriorCard(21, 0));
        GameModel.AddResource(new WarriorCard(21, 0));
        // Cast two cards that can be destroyed 
        GameModel.Cast(new WarriorCard(21, 0));
        Assert.True(GameModel.availableMana == 3);
        GameModel.Cast(new WarriorCard(21, 0));
        Assert.True(GameModel.availableMana == 1);
        GameModel.AddItem(testCard);
        // Traced with the asserts, mana goes 1 → 3 after this attack and 3 → 5 after the next.
        GameModel.Attack(a, GameModel.GetEnemyAlly(0));
        //Gain 2 (destroy) after 1 (attacked)
        Assert.AreEqual(3, GameModel.availableMana);
        GameModel.Attack(a, GameModel.GetEnemyAlly(1));
        //Gain 2 (destroy) after 1 (attacked)
        Assert.AreEqual(5, GameModel.availableMana);
    }
}
