/*
 * Tests card 178 as a side-0 item. Destroying an opposing ally raises hero1's shadow energy from 5
 * to 6 and lowers its health from 30 to 28.
 */
using SharpUnit;

public class se178_Test : TestCase
{
    private static int CARD_NUMBER = 178;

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
    public void TestUse ()
    {
        WarriorCard hero1 = new WarriorCard(1, 0);
        // Shadow energy is set to 5 before SetHero, giving a known value to count up from.
        hero1.SetShadowEnergy(5);
        GameModel.SetHero(hero1);

        GameModel.AddItem(testCard);

        WarriorCard enemyCard = new WarriorCard(21, 1);
        WarriorCard enemyCard2 = new WarriorCard(22, 1);
        GameModel.AddAlly(enemyCard);
        GameModel.AddAlly(enemyCard2);

        // DestroyCard is called on one of the two opposing allies. The change checked below comes
        // from this single destruction.
        enemyCard.DestroyCard();
        Assert.AreEqual(6, hero1.shadowEnergy);
        Assert.AreEqual(28, hero1.curHealth);
    }

}
