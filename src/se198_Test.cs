/*
 * Tests card 198 as an item: a hero attack on an enemy ally is expected to lower that ally's
 * attack from 3 to 1. Without the item the attack stays at 3.
 */
using UnityEngine;
using SharpUnit;

public class se198_Test : TestCase
{
    private static int CARD_NUMBER = 198;

    private WarriorCard testCard;

    public se198_Test() { }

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
    public void TestTargetAllyReduceAttack()
    {
        WarriorCard a = new WarriorCard(1, 0), b = new WarriorCard(21, 1);

        GameModel.SetHero(a);
        // Here the item is added before the ally. TestAttackAlot adds it after the ally and
        // expects the same result.
        GameModel.AddItem(testCard);
        GameModel.AddAlly(b);

        Assert.AreEqual(3, b.attack);
        GameModel.Attack(a, b);
        Assert.AreEqual(1, b.attack);
    }

    [Test]
    public void TestTargetAllyNotReduceAttack()
    {
        WarriorCard a = new WarriorCard(1, 0), b = new WarriorCard(21, 1);

        GameModel.SetHero(a);
        GameModel.AddAlly(b);

        Assert.AreEqual(3, b.attack);
        // Without the item, the hero's attack leaves the ally's attack at 3.
        GameModel.Attack(a, b);
        Assert.AreEqual(3, b.attack);
    }

    [Test]
    public void TestAttackAlot()
    {
        WarriorCard a = new WarriorCard(1, 0), b = new WarriorCard(21, 1); //b.attack = 3

        GameModel.SetHero(a);
        GameModel.AddAlly(b);
        GameModel.AddItem(testCard);

        Assert.AreEqual(3, b.attack);
        GameModel.Attack(a, b);
        Assert.AreEqual(1, b.attack);
        // Further attacks keep the ally's attack at 1, so the reduction is expected to happen once
        // and not stack.
        GameModel.Attack(a, b);
        Assert.AreEqual(1, b.attack);
        GameModel.Attack(a, b);
        Assert.AreEqual(1, b.attack);
        GameModel.Attack(a, b);
        Assert.AreEqual(1, b.attack);
    }
}
