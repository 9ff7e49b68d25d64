/*
 * Tests card 163 in the same way as the other card tests: side 0 casts it, an opposing ally
 * attacks hero1, and the asserts compare hero1's health and the attacker's health while the card
 * is in play and after RemoveItem.
 */
using SharpUnit;

public class se163_Test : TestCase
{
    private static int CARD_NUMBER = 163;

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
        //setup
        WarriorCard hero1 = new WarriorCard(1, 0);
        GameModel.SetHero(hero1);
        WarriorCard hero2 = new WarriorCard(20, 1);
        GameModel.SetHero(hero2);
        WarriorCard enemyCard = new WarriorCard(21, 1);
        GameModel.AddAlly(enemyCard);
        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        Assert.AreEqual(30, hero1.curHealth);
        Assert.AreEqual(2, testCard.defense);
        Assert.AreEqual(3, enemyCard.attack);
        Assert.AreEqual(4, enemyCard.curHealth);

        GameModel.SetCurSide(1);
        GameModel.Attack(enemyCard, hero1);
        // The hit of 3 costs hero1 only 1, which matches testCard's defense of 2.
        Assert.AreEqual(29, hero1.curHealth);
        // Update(5.0f) is called before the health check. With the card in play, the attacker
        // drops from 4 to 3 after its attack.
        enemyCard.Update(5.0f);
        Assert.AreEqual(3, enemyCard.curHealth);

        GameModel.RemoveItem(testCard);
        GameModel.SetCurSide(1);
        GameModel.Attack(enemyCard, hero1);
        // After removal the full 3 lands, 29 - 3 = 26, and the attacker stays at 3 health, so
        // attacking no longer costs it anything.
        Assert.AreEqual(26, hero1.curHealth);
        Assert.AreEqual(3, enemyCard.curHealth);

    }

}
