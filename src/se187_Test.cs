/*
 * Tests card 187's ability, which is used on the card itself and turns it into the current side's
 * only ally.
 */
using UnityEngine;
using SharpUnit;

public class se187_Test : TestCase
{
    private static int CARD_NUMBER = 187;

    private WarriorCard testCard;

    public se187_Test() { }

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
    public void TestUseAbility()
    {
        WarriorCard a = new WarriorCard(1, 0);
        GameModel.SetHero(a);
        WarriorCard b = new WarriorCard(1, 1);
        GameModel.SetHero(b);
        GameModel.AddItem(testCard);
        // After the ability the card is expected to sit at ally slot 0 with attack 3, max health 5
        // and exhausted.
        testCard.OnUseAbility(testCard);
        Assert.AreEqual(
            1, GameModel.AlliesCount()
        );
        Assert.True(GameModel.GetAlly(0) == testCard);
        Assert.AreEqual(
            3, testCard.attack
        );
        Assert.AreEqual(
            5, testCard.maxHealth
        );
        Assert.True(testCard.isExhausted);
    }

    [Test]
    public void TestAbilityWithDeathTrap()
    {
        GameModel.AddItem(testCard);
        WarriorCard deathTrap = new WarriorCard(85, 1);
        GameModel.AddItem(deathTrap);
        testCard.OnUseAbility(testCard);
        Assert.AreEqual(
            5, testCard.curHealth
        );
    }
}
