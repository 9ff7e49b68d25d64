/*
 * Tests card 194 as an item with durability 2: the hero attacking is expected to use up
 * durability, while being attacked is not.
 */
using UnityEngine;
using SharpUnit;

public class se194_Test : TestCase
{
    private static int CARD_NUMBER = 194;

    private WarriorCard testCard;

    public se194_Test() { }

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
    public void DonotReduceDurabilityWhenDefende()
    {
        WarriorCard a = new WarriorCard(2, 0), b = new WarriorCard(21, 1);

        GameModel.SetHero(a);
        GameModel.AddItem(testCard);
        GameModel.AddAlly(b);

        Assert.AreEqual(2, testCard.durability);
        // The enemy ally attacks the hero first, and durability stays at 2.
        GameModel.Attack(b, a);
        Assert.AreEqual(2, testCard.durability);
        // Only when the hero attacks does durability drop, from 2 to 1.
        GameModel.Attack(a, b);
        Assert.AreEqual(1, testCard.durability);
    }

    [Test]
    public void ReduceDurabilityWhenAttack()
    {
        // This is the attack-only case: one hero attack takes durability from 2 to 1.
        WarriorCard a = new WarriorCard(2, 0), b = new WarriorCard(21, 1);

        GameModel.SetHero(a);
        GameModel.AddItem(testCard);
        GameModel.AddAlly(b);

        Assert.AreEqual(2, testCard.durability);
        GameModel.Attack(a, b);
        Assert.AreEqual(1, testCard.durability);
    }
}
