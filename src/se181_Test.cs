/*
 * Tests card 181 as an item: its attack is expected to grow by one each time one of the current
 * side's allies is destroyed.
 */
using UnityEngine;
using SharpUnit;

public class se181_Test : TestCase
{
    private static int CARD_NUMBER = 181;

    private WarriorCard testCard;

    public se181_Test() { }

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
    public void TestOnDestroyed()
    {
        WarriorCard a = new WarriorCard(1, 0);
        GameModel.SetHero(a);
        WarriorCard b = new WarriorCard(1, 1);
        GameModel.SetHero(b);
        // Three allies are side 0 and one is side 1. The item is added only after all four are on
        // the board.
        GameModel.AddAlly(new WarriorCard(21, 0));
        GameModel.AddAlly(new WarriorCard(21, 0));
        GameModel.AddAlly(new WarriorCard(21, 0));
        GameModel.AddAlly(new WarriorCard(21, 1));
        GameModel.AddItem(testCard);

        // GetAlly(0) is looked up again before each destruction, and the item's attack is expected
        // to go 1, then 2.
        GameModel.GetAlly(0).DestroyCard();

        Assert.AreEqual(1, testCard.attack);

        GameModel.GetAlly(0).DestroyCard();

        Assert.AreEqual(2, testCard.attack);
    }
}
