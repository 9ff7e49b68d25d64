/*
 * Tests card 170's OnCast, which is called directly rather than through Cast, while side 1 is
 * current. The asserts, read from side 0, show that the enemy loses its one resource, that side 0
 * goes from 2 resources to 1, and that the single deck card moves into the hand.
 */
using SharpUnit;

public class se170_Test : TestCase
{
    private static int CARD_NUMBER = 170;

    private WarriorCard testCard;

    // invoked before each test case
    public override void SetUp ()
    {
        GameModel.model = new GameModel();
        this.testCard = new WarriorCard(CARD_NUMBER, 0);
       
    }

    // invoked after each test case
    public override void TearDown ()
    {
    }

    [Test]
    public void TestSetup ()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestOnCast()
    {
        //set up test card
        GameModel.AddDeck(new WarriorCard(21, 0));
        GameModel.AddResource(new WarriorCard(21, 0));
        GameModel.AddResource(new WarriorCard(21, 0));

        //enemy has a resource. no effect
        GameModel.SetCurSide(1);
        GameModel.AddResource(new WarriorCard(21, 1));

        // OnCast runs while side 1 is still current. The asserts are only read after switching
        // back to side 0.
        testCard.OnCast();
        GameModel.SetCurSide(0);
        Assert.AreEqual(0, GameModel.EnemyResourcesCount());
        Assert.AreEqual(1, GameModel.ResourcesCount());
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.AreEqual(0, GameModel.DeckCount());
    }

}
