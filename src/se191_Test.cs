/*
 * Tests card 191 as an item: with it in play the hero is expected to be unable to attack, and
 * adding card 182 again restores the ability.
 */
using UnityEngine;
using SharpUnit;

public class se191_Test : TestCase
{
    private static int CARD_NUMBER = 191;

    private WarriorCard testCard;

    public se191_Test() { }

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
    public void HeroCanNotAttack()
    {
        WarriorCard hero1 = new WarriorCard(2, 0);
        WarriorCard hero2 = new WarriorCard(6, 1);
        WarriorCard itemCard1 = new WarriorCard(182, 0);

        GameModel.SetHero(hero1);
        GameModel.SetHero(hero2);
        // Exhaustion, freeze and distraction are cleared and isCanAttack is set by hand, so
        // CanAttack here depends on the items added.
        hero1.isExhausted = false;
        hero1.isCanAttack = true;
        hero1.frozenCountdown = 0;
        hero1.distractedCountdown = 0;
        GameModel.AddItem(itemCard1);
        Assert.True(GameModel.GetHero().CanAttack());

        GameModel.AddItem(testCard);
        Assert.False(GameModel.GetHero().CanAttack());

        // The same card-182 instance is added a second time, and the test expects that to make the
        // hero able to attack again.
        GameModel.AddItem(itemCard1);
        Assert.True(GameModel.GetHero().CanAttack());
    }
}
