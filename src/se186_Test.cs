/*
 * Tests card 186 as an item while the enemy side is current: an enemy ally attacks the hero, which
 * is expected to drop to 28.
 */
using UnityEngine;
using SharpUnit;

public class se186_Test : TestCase
{
    private static int CARD_NUMBER = 186;

    private WarriorCard testCard;

    public se186_Test() { }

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
        WarriorCard heroCard = new WarriorCard(26, 1); //thrall
        GameModel.AddAlly(heroCard);
        // Side 1 is made current before the item is added and the attack is made, so the attacker
        // is the enemy ally.
        GameModel.SetCurSide(1);
        GameModel.AddItem(testCard);
        GameModel.Attack(heroCard, a);
        Assert.AreEqual(
           28, a.curHealth
        );
        // The attacker is expected to lose the item's attack plus one more point, with the value
        // read from testCard rather than fixed.
        Assert.AreEqual(
            heroCard.maxHealth - testCard.attack - 1, heroCard.curHealth
        );
    }
}
