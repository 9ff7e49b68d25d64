/*
 * Tests card 196 as an item: it changes how a card-21 enemy ally with 4 health fares in combat
 * against the hero.
 */
using UnityEngine;
using SharpUnit;

public class se196_Test : TestCase
{
    private static int CARD_NUMBER = 196;

    private WarriorCard testCard;

    public se196_Test() { }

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
    public void TestDefendOneAlly()
    {
        WarriorCard a = new WarriorCard(4, 0), b = new WarriorCard(21, 1);

        GameModel.SetHero(a);
        GameModel.AddItem(testCard);
        GameModel.AddAlly(b);

        Assert.AreEqual(4, b.curHealth);
        // When the ally attacks the hero it is expected to go from 4 to 2 health.
        GameModel.Attack(b, a);
        Assert.AreEqual(2, b.curHealth);
        // When the hero then attacks the ally, its remaining 2 health is expected to drop to 0.
        GameModel.Attack(a, b);
        Assert.AreEqual(0, b.curHealth);
    }
}
