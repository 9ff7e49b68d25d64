using SharpUnit;

public class se166_Test : TestCase
{
    private static int CARD_NUMBER = 166;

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
        WarriorCard hero1 = new WarriorCard(3, 0);
        GameModel.SetHero(hero1);
        WarriorCard hero2 = new WarriorCard(3, 1);
        GameModel.SetHero(hero2);
        WarriorCard enemyCard = new WarriorCard(21, 1);
        GameModel.AddAlly(enemyCard);

        //put a light and some cards in hand
        GameModel.SetCurSide(1);
        WarriorCard enemyCard1 = new WarriorCard(21, 1);
        GameModel.AddHand(enemyCard1);
        WarriorCard enemyCard2 = new WarriorCard(21, 1);
        GameModel.AddHand(enemyCard2);
        // HandCount counts the current side, here side 1, so only the two enemy cards count.
        Assert.AreEqual(2, GameModel.HandCount());
        WarriorCard potion = new WarriorCard(186, 0);
        GameModel.AddHand(potion);
        GameModel.Cast(potion);

        //setup test card
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        //let the tests commence. get rid of handcards and verify damage. both enemy and player.
        GameModel.SetCurSide(0);
        // The cast cleared side 1's hand; this count is for side 0.
        Assert.AreEqual(0, GameModel.HandCount());
        //hand cards get destroyed, no damage
        GameModel.Attack(hero1, hero2); 
        // When the hero attacks, one card is drawn and the attack deals no damage.
        Assert.AreEqual(1, GameModel.HandCount());
        // Hero card 3 starts at 28 health.
        Assert.AreEqual(28, hero1.curHealth);
        GameModel.SetCurSide(1);
        GameModel.Attack(enemyCard, hero1); 
        //damage up 2
        Assert.AreEqual(26, hero1.curHealth); 

        //remove test card
        GameModel.SetCurSide(0);
        GameModel.RemoveItem(testCard);
        Assert.AreEqual(1, GameModel.HandCount());
        GameModel.Attack(hero1, hero2); 
        Assert.AreEqual(1, GameModel.HandCount());
        GameModel.SetCurSide(1);
        GameModel.Attack(enemyCard, hero1); 
        // After removal the enemy deals 3, 26 - 3 = 23, and no card is drawn.
        Assert.AreEqual(23, hero1.curHealth);
    }

}
