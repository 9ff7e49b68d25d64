/*
 * Tests card 188 as an item: casting it is expected to cost the hero returned by GetHero one point
 * of health.
 */
using UnityEngine;
using SharpUnit;

public class se188_Test : TestCase
{
    private static int CARD_NUMBER = 188;

    private WarriorCard testCard;

    public se188_Test() { }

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
    public void TestOnSummon()
    {
        WarriorCard a = new WarriorCard(2, 1);
        WarriorCard b = new WarriorCard(3, 0);
        GameModel.SetHero(a);
        GameModel.SetHero(b);
        Assert.AreEqual(28, GameModel.GetHero().curHealth);

        GameModel.AddItem(testCard);
        // OnCast is called directly, and the hero returned by GetHero goes from 28 to 27.
        testCard.OnCast();

        Assert.AreEqual(27, GameModel.GetHero().curHealth);
    }
}
