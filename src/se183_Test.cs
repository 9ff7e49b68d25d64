/*
 * Tests card 183 as an item: each attack by the hero on an enemy ally is expected to raise the
 * item's attack by one.
 */
using UnityEngine;
using SharpUnit;

public class se183_Test : TestCase
{
    private static int CARD_NUMBER = 183;

    private WarriorCard testCard;

    public se183_Test() { }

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
        GameModel.SetHero(a);
        WarriorCard b = new WarriorCard(1, 1);
        GameModel.SetHero(b);
        //two ally
        GameModel.AddAlly(new WarriorCard(21, 1));
        GameModel.AddAlly(new WarriorCard(21, 1));
        GameModel.AddItem(testCard);
        // After the first attack the item's attack is expected to be 2, and after the second
        // attack 3. GetEnemyAlly(0) is looked up again for the second attack rather than reused.
        GameModel.Attack(a, GameModel.GetEnemyAlly(0));

        Assert.AreEqual(2, testCard.attack);
        GameModel.Attack(a, GameModel.GetEnemyAlly(0));
        Assert.AreEqual(3, testCard.attack);
    }
}
