/*
 * Tests card 179 as an item: after it is added for side 0, repeated turn cycles must raise its
 * defense to 5. At that point both enemy allies must be gone and the card itself must be in the
 * graveyard.
 */
using UnityEngine;
using SharpUnit;

public class se179_Test : TestCase
{
    private static int CARD_NUMBER = 179;

    private WarriorCard testCard;

    public se179_Test() { }

    public override void SetUp()
    {
        // Replacing the shared static model before each test keeps cards added by one test from
        // carrying over into the next.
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
    public void TestUse()
    {
        WarriorCard a = new WarriorCard(1, 0), b = new WarriorCard(1, 1);

        WarriorCard heroCard1 = new WarriorCard(21, 1), heroCard2 = new WarriorCard(22, 1);

        GameModel.SetHero(a);
        GameModel.AddItem(testCard);
        GameModel.SetHero(b);
        GameModel.AddAlly(heroCard1);
        GameModel.AddAlly(heroCard2);

        Assert.AreEqual(2, GameModel.EnemyAlliesCount());
        Assert.AreEqual(false, GameModel.GraveyardContains(testCard));

        // The loop has no increment. i is reread from defense right after OnTurnStart, so turns
        // keep cycling, with turnCounter advanced by hand, until the card's defense is at least 5.
        for (int i = testCard.defense; i < 5; )
        {
            testCard.OnTurnStart();
            i = testCard.defense;
            testCard.OnTurnEnd();
            GameModel.turnCounter += 1;
        }
        Assert.AreEqual(0, GameModel.EnemyAlliesCount());
        Assert.AreEqual(true, GameModel.GraveyardContains(testCard));
    }
}
