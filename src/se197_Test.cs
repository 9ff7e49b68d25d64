/*
 * Tests card 197 as an item against a card-43 enemy ally: the same hero attack does 2 damage with
 * the item in play and 1 without it.
 */
using UnityEngine;
using SharpUnit;

public class se197_Test : TestCase
{
    private static int CARD_NUMBER = 197;

    private WarriorCard testCard;

    public se197_Test() { }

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
    public void TestNotReduceDamage()
    {
        WarriorCard a = new WarriorCard(4, 0), b = new WarriorCard(43, 1);

        GameModel.SetHero(a);
        GameModel.AddAlly(b);
        GameModel.AddItem(testCard); //this would not change the damage, since there is no Level 1 Ork Brute on enemy side

        Assert.AreEqual(4, b.curHealth);
        GameModel.Attack(a, b);
        // With the item, the attack is expected to take card 43 from 4 to 2.
        Assert.AreEqual(2, b.curHealth);
    }

    [Test]
    public void TestReduceDamageWithOutTestCard()
    {
        WarriorCard a = new WarriorCard(4, 0), b = new WarriorCard(43, 1);

        GameModel.SetHero(a);
        GameModel.AddAlly(b);

        Assert.AreEqual(4, b.curHealth);
        GameModel.Attack(a, b);
        // Without this item the same attack costs card 43 only 1 point (4 → 3), one less than the
        // 2 seen when the item is in play.
        Assert.AreEqual(3, b.curHealth);
    }
}
