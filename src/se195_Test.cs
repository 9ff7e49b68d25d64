/*
 * Tests card 195 as an item: when the hero attacks the enemy hero, one card is expected to come
 * back from the graveyard to the allies.
 */
using UnityEngine;
using SharpUnit;

public class se195_Test : TestCase
{
    private static int CARD_NUMBER = 195;

    private WarriorCard testCard;

    public se195_Test() { }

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
    public void TestReturnAllyFromGraveYardToAlly()
    {
        WarriorCard a = new WarriorCard(1, 0);
        GameModel.SetHero(a);
        WarriorCard b = new WarriorCard(1, 1);
        GameModel.SetHero(b);

        GameModel.AddAlly(new WarriorCard(21, 1));
        GameModel.AddAlly(new WarriorCard(21, 0));
        GameModel.AddGraveyard(new WarriorCard(21, 0));
        GameModel.AddGraveyard(new WarriorCard(162, 0));    // Legion
        GameModel.AddItem(testCard);
        // Counts are taken after setup so that the changes below are measured from them rather
        // than from fixed numbers.
        int allyCount = GameModel.AlliesCount();
        int graveCount = GameModel.GraveyardCount();
        Assert.AreEqual(allyCount, GameModel.AlliesCount());

        // After the first attack the allies are expected to be one more and the graveyard one
        // fewer.
        GameModel.Attack(a, b);
        Assert.AreEqual(allyCount + 1, GameModel.AlliesCount());
        Assert.AreEqual(graveCount - 1, GameModel.GraveyardCount());

        // A second attack leaves both counts at their first-attack values, so no further card
        // returns.
        GameModel.Attack(a, b);
        Assert.AreEqual(allyCount + 1, GameModel.AlliesCount());
        Assert.AreEqual(graveCount - 1, GameModel.GraveyardCount());
    }

    [Test]
    public void TestNoReturnAllyFromGraveYardToAlly()
    {
        WarriorCard a = new WarriorCard(1, 0);
        GameModel.SetHero(a);
        WarriorCard b = new WarriorCard(1, 1);
        GameModel.SetHero(b);

        GameModel.AddAlly(new WarriorCard(21, 1));
        GameModel.AddAlly(new WarriorCard(21, 0));
        // The only difference from the previous test is card 163 in place of card 21 in the
        // graveyard.
        GameModel.AddGraveyard(new WarriorCard(163, 0)); // Monster
        GameModel.AddGraveyard(new WarriorCard(162, 0));    // Legion
        GameModel.AddItem(testCard);
        int allyCount = GameModel.AlliesCount();
        int graveCount = GameModel.GraveyardCount();
        Assert.AreEqual(allyCount, GameModel.AlliesCount());

        // Here the attack is expected to return nothing, so both counts stay as they were.
        GameModel.Attack(a, b);
        Assert.AreEqual(allyCount, GameModel.AlliesCount());
        Assert.AreEqual(graveCount, GameModel.GraveyardCount());

    }
}
