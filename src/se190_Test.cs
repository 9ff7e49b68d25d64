/*
 * Tests card 190 as an item: every ally added afterwards is expected to start with a frozen
 * countdown of 2 that runs down as turns end.
 */
using UnityEngine;
using SharpUnit;

public class se190_Test : TestCase
{
    private static int CARD_NUMBER = 190;

    private WarriorCard testCard;

    public se190_Test() { }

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
    public void TestOnCast()
    {
        WarriorCard a = new WarriorCard(1, 0);
        GameModel.SetHero(a);
        WarriorCard b = new WarriorCard(1, 1);
        GameModel.SetHero(b);

        WarriorCard heroCard1 = new WarriorCard(21, 0);
        WarriorCard heroCard2 = new WarriorCard(21, 1);

        GameModel.AddItem(testCard);
        GameModel.AddAlly(heroCard1);
        // Traced through the asserts, heroCard1 goes 2 → 1 after the first EndTurn and reaches 0
        // by the third. heroCard2, added after the first EndTurn, goes 2 → 1 after the second and
        // reaches 0 by the fourth.
        Assert.AreEqual(2, heroCard1.frozenCountdown);
        GameModel.EndTurn();

        GameModel.AddAlly(heroCard2);
        Assert.AreEqual(2, heroCard2.frozenCountdown);
        Assert.AreEqual(1, heroCard1.frozenCountdown);
        GameModel.EndTurn();

        Assert.AreEqual(1, heroCard2.frozenCountdown);
        GameModel.EndTurn();
        Assert.AreEqual(0, heroCard1.frozenCountdown);
        GameModel.EndTurn();
        Assert.AreEqual(0, heroCard2.frozenCountdown);
    }
}
