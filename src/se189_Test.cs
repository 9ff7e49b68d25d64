/*
 * Tests card 189's ability on a side-1 ally: afterwards each turn start of that ally is expected
 * to cost it one health.
 */
using UnityEngine;
using SharpUnit;

public class se189_Test : TestCase
{
    private static int CARD_NUMBER = 189;

    private WarriorCard testCard;

    public se189_Test() { }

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
    public void TestOnUseAbility()
    {
        WarriorCard a = new WarriorCard(21, 1);
        GameModel.AddAlly(a);
        // The target is both set and passed to OnUseAbility. Two OnTurnStart calls are expected to
        // remove 1, then 2 points in total from max health.
        testCard.SetTarget(a);
        testCard.OnUseAbility(a);
        a.OnTurnStart();
        Assert.AreEqual(a.maxHealth - 1, a.curHealth);
        a.OnTurnStart();
        Assert.AreEqual(a.maxHealth - 2, a.curHealth);
    }

}
