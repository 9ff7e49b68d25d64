/*
 * Tests card 200 as an item: a hero attack on an enemy ally is expected to move that ally from the
 * board to the enemy hand.
 */
using UnityEngine;
using SharpUnit;

public class se200_Test : TestCase
{
    private static int CARD_NUMBER = 200;

    private WarriorCard testCard;

    public se200_Test() { }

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
    public void TestReturnToHand()
    {
        WarriorCard a = new WarriorCard(1, 0), b = new WarriorCard(21, 1);

        GameModel.SetHero(a);
        GameModel.AddAlly(b);
        GameModel.AddItem(testCard);
        Assert.AreEqual(0, GameModel.EnemyHandCount());
        Assert.AreEqual(1, GameModel.EnemyAlliesCount());
        // The single enemy ally is expected to leave the allies (1 → 0) and appear in the enemy
        // hand (0 → 1).
        GameModel.Attack(a, b);
        Assert.AreEqual(0, GameModel.EnemyAlliesCount());
        Assert.AreEqual(1, GameModel.EnemyHandCount());
    }

    /// <summary>
    /// Same setup without the item, where the ally is expected to stay on the board and the enemy
    /// hand to remain empty.
    /// </summary>
    public void TestNotReturnToHand()
    {
        WarriorCard a = new WarriorCard(1, 0), b = new WarriorCard(21, 1);

        GameModel.SetHero(a);
        GameModel.AddAlly(b);
        Assert.AreEqual(0, GameModel.EnemyHandCount());
        Assert.AreEqual(1, GameModel.EnemyAlliesCount());
        GameModel.Attack(a, b);
        Assert.AreEqual(1, GameModel.EnemyAlliesCount());
        Assert.AreEqual(0, GameModel.EnemyHandCount());
    }
}
