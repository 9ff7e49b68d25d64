/*
 * Tests card 119 cast by side 0. Each pair of EndTurn calls heals hero1 by 2, but only when side 0
 * has no ally. After RemoveItem takes the card away, health stays where it was.
 */
using SharpUnit;

public class se119_Test : TestCase
{
    private WarriorCard testCard;
    private static int CARD_NUMBER = 119; // Don't repeat this.

    public se119_Test() {}

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new WarriorCard(CARD_NUMBER, 0);
    }

    public override void TearDown() {}

    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestUse()
    {
        WarriorCard hero1 = new WarriorCard(17, 0);
        GameModel.SetHero(hero1);
        WarriorCard hero2 = new WarriorCard(17, 1);
        GameModel.SetHero(hero2);
        GameModel.AddDeck(new WarriorCard(1, 0));
        GameModel.AddDeck(new WarriorCard(1, 0));
        GameModel.AddDeck(new WarriorCard(1, 0));
        GameModel.AddDeck(new WarriorCard(1, 0));
        WarriorCard pip = new WarriorCard(47, 0);
        GameModel.AddAlly(pip);
        // Hero 17 starts at 28; Damage(7) leaves 21, so any heal shows.
        Assert.AreEqual(28, hero1.curHealth);
        hero1.Damage(7);
        Assert.AreEqual(21, hero1.curHealth);
        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        // Activate the effect once.
        GameModel.EndTurn();
        GameModel.EndTurn();
        // No heal while pip is on the board.
        Assert.AreEqual(21, hero1.curHealth);
        GameModel.RemoveAlly(pip);

        // Activate the effect twice.
        GameModel.EndTurn();
        GameModel.EndTurn();
        // With pip removed, health rises by 2, from 21 to 23.
        Assert.AreEqual(23, hero1.curHealth);
        GameModel.RemoveItem(testCard);

        // Deactivated the effect.
        GameModel.EndTurn();
        GameModel.EndTurn();
        // After RemoveItem the health stays at 23.
        Assert.AreEqual(23, hero1.curHealth);

    }

}
