/*
 * Tests card 176 as an item for side 0. It checks that Damage(3, 0.5f) on a side-0 ally lowers its
 * health by 1 instead of 3.
 */
using SharpUnit;

public class se176_Test : TestCase
{
    private static int CARD_NUMBER = 176;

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
        GameModel.SetHero(hero1);

        GameModel.AddItem(testCard);
        WarriorCard allyCard = new WarriorCard(21, 0);
        GameModel.AddAlly(allyCard);
        Assert.AreEqual(4, allyCard.curHealth);

        WarriorCard enemyCard = new WarriorCard(21, 1);
        // enemyCard is only read for its attack of 3, which matches the amount passed to Damage
        // below.
        Assert.AreEqual(3, enemyCard.attack);
        
        allyCard.Damage(3, 0.5f);
        // With testCard held as an item, damage of 3 takes the ally from 4 to 3.
        Assert.AreEqual(3, allyCard.curHealth);
    }

}
