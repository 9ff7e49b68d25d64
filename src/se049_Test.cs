/*
 * Tests card 49 regaining health as turns pass. Damaged from 4 to 2, it is expected to gain 1
 * health each time the turn comes back to side 0, and to stay at 4 once it is back to its starting
 * health.
 */
using SharpUnit;

public class se049_Test : TestCase
{
    private WarriorCard testCard;
    private static int CARD_NUMBER = 49;

    #region Methods
    public override void SetUp ()
    {
        GameModel.model = new GameModel ();
        testCard = new WarriorCard (CARD_NUMBER, 0);
        GameModel.AddAlly (testCard);
        WarriorCard hero = new WarriorCard (1, 0);
        GameModel.SetHero (hero);
        WarriorCard enemyHero = new WarriorCard (1, 1);
        GameModel.SetHero (enemyHero);
    }
    public override void TearDown ()
    {
    }
    [Test]
    public void TestRegenerate ()
    {
        Assert.AreEqual (4, testCard.curHealth);
        testCard.Damage (2);
        Assert.AreEqual (2, testCard.curHealth);
        // The first EndTurn makes side 1 current, and health stays at 2 while side 1 is active.
        GameModel.EndTurn ();
        Assert.AreEqual (1, GameModel.CurSide ());
        Assert.AreEqual (2, testCard.curHealth);
        GameModel.EndTurn ();
        Assert.AreEqual (0, GameModel.CurSide ());
        // Back on side 0, health rises to 3; the next side-0 turn brings it to 4.
        Assert.AreEqual (3, testCard.curHealth);
        GameModel.EndTurn ();
        Assert.AreEqual (1, GameModel.CurSide ());
        Assert.AreEqual (3, testCard.curHealth);
        GameModel.EndTurn ();
        Assert.AreEqual (0, GameModel.CurSide ());
        Assert.AreEqual (4, testCard.curHealth);
        // These four calls pass two more side-0 turns, and health is expected to stay at 4 with no
        // gain past its start.
        GameModel.EndTurn ();
        GameModel.EndTurn ();
        GameModel.EndTurn ();
        GameModel.EndTurn ();
        Assert.AreEqual (4, testCard.curHealth);
    }
    #endregion
}
