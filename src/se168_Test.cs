/*
 * Tests card 168 by lowering hero1 to 20 health and then checking that, while the card is in play,
 * hero1 gains health when a side-0 ally attacks an opposing ally. After RemoveItem the same
 * sequence gives no gain. Update(5.0f) is called on the affected card before each health check.
 */
using SharpUnit;

public class se168_Test : TestCase
{
    private static int CARD_NUMBER = 168;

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
        WarriorCard hero2 = new WarriorCard(1, 1);
        GameModel.SetHero(hero2);

        //some results first
        Assert.AreEqual(30, hero1.curHealth);
        // Damage(10) takes hero1 from 30 to 20, leaving room below its starting health for any
        // gain to show.
        hero1.Damage(10);
        Assert.AreEqual(20, hero1.curHealth);
        
        WarriorCard enemyCard1 = new WarriorCard(21, 0);
        GameModel.AddAlly(enemyCard1);
        WarriorCard enemyCard2 = new WarriorCard(26, 1);
        GameModel.AddAlly(enemyCard2);
        WarriorCard enemyCard3 = new WarriorCard(26, 1);
        GameModel.AddAlly(enemyCard3);

        //test time
        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        GameModel.Attack(enemyCard2, hero1);
        hero1.Update(5.0f);
        // With testCard in play, the hit from enemyCard2 followed by the Update leaves hero1
        // unchanged at 20.
        Assert.AreEqual(20, hero1.curHealth);

        GameModel.Attack(enemyCard1, enemyCard2);
        enemyCard2.Update(5.0f);
        // Once enemyCard2 is attacked by the side-0 ally and updated, hero1 rises from 20 to 22.
        Assert.AreEqual(22, hero1.curHealth);

        //remove Horn
        GameModel.RemoveItem(testCard);
        GameModel.Attack(enemyCard3, hero1);
        hero1.Update(5.0f);
        // After removal, the attack from enemyCard3 takes hero1 from 22 to 20.
        Assert.AreEqual(20, hero1.curHealth);

        GameModel.Attack(enemyCard1, enemyCard3);
        enemyCard3.Update(5.0f);
        // Attacking enemyCard3 now leaves hero1 at 20, so the gain seen earlier comes only while
        // testCard is in play.
        Assert.AreEqual(20, hero1.curHealth);
    }

}
