/*
 * Tests card 180 as an item held by a 30-health hero: a hit equal to an enemy card's attack of 3
 * is expected to leave the hero's health untouched.
 */
using UnityEngine;
using SharpUnit;

public class se180_Test : TestCase
{
    private static int CARD_NUMBER = 180;

    private WarriorCard testCard;

    public se180_Test() { }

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
    public void TestUse()
    {
        WarriorCard a = new WarriorCard(1, 0);
        GameModel.SetHero(a);
        GameModel.AddItem(testCard);

        Assert.AreEqual(30, a.curHealth);

        WarriorCard heroCard1 = new WarriorCard(21, 1);

        Assert.AreEqual(3, heroCard1.attack);

        // Even with the 3-point hit and the 0.5 float argument, the test expects health to stay at
        // 30 while the item is in play.
        a.Damage(3, 0.5f);

        Assert.AreEqual(30, a.curHealth);
    }
}
