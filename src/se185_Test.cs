/*
 * Tests card 185 as an item: after the hero attacks a damaged enemy ally, the hero's health is
 * expected to settle at 23 once Update runs.
 */
using UnityEngine;
using SharpUnit;

public class se185_Test : TestCase
{
    private static int CARD_NUMBER = 185;

    private WarriorCard testCard;

    public se185_Test() { }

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
    public void TestSpeacialCase()
    {
        WarriorCard a = new WarriorCard(1, 0);
        // The hero takes 10 damage before it is set, and the enemy ally takes 3 before the item is
        // added.
        a.Damage(10);
        GameModel.SetHero(a);
        WarriorCard b = new WarriorCard(1, 1);
        GameModel.SetHero(b);
        GameModel.AddAlly(new WarriorCard(21, 1));
        GameModel.GetEnemyAlly(0).Damage(3);
        GameModel.AddItem(testCard);
        GameModel.Attack(a, GameModel.GetEnemyAlly(0));
        // Update(1.0f) runs before the check, so any change to health from the attack has been
        // applied by the time the assert reads curHealth.
        a.Update(1.0f);
        Assert.AreEqual(23, a.curHealth);
    }
}
