/*
 * Tests card 164 by casting it on top of card 182, which lets hero1 attack. It then checks that an
 * attack by the opposing ally changes nothing while the card is in play, and that normal damage
 * resumes after RemoveItem.
 */
using SharpUnit;

public class se164_Test : TestCase
{
    private static int CARD_NUMBER = 164;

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
        WarriorCard hero1 = new WarriorCard(20, 0);
        GameModel.SetHero(hero1);
        WarriorCard hero2 = new WarriorCard(20, 1);
        GameModel.SetHero(hero2);

        WarriorCard enemyCard = new WarriorCard(21, 1);
        GameModel.AddAlly(enemyCard);

        // Hero card 20 starts at 28 health, and the opposing ally starts at 4.
        Assert.AreEqual(28, hero1.curHealth);
        Assert.AreEqual(4, enemyCard.curHealth);

        GameModel.AddDeck(new WarriorCard(1, 0));

        //use Potion before hand
        GameModel.SetCurSide(0);
        WarriorCard potion = new WarriorCard(182, 0);
        GameModel.AddHand(potion);
        // Card 182 is cast first so hero1 is able to attack, giving a baseline for the CanAttack
        // checks that follow.
        GameModel.Cast(potion);
        Assert.AreEqual(true, hero1.CanAttack());
        
        //add in test card
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        
        //check to make sure damage is as expected
        GameModel.Attack(enemyCard, hero1);
        Assert.AreEqual(28, hero1.curHealth);
        Assert.AreEqual(4, enemyCard.curHealth);
        Assert.AreEqual(false, hero1.CanAttack());

        
        GameModel.RemoveItem(testCard);
        // Removing the item alone gives back hero1's ability to attack without touching its
        // health.
        Assert.AreEqual(true, hero1.CanAttack());
        Assert.AreEqual(28, hero1.curHealth);
        GameModel.Attack(enemyCard, hero1);
        // The expected values are computed from maxHealth and the cards' attack fields rather than
        // written as numbers.
        Assert.AreEqual(hero1.maxHealth - enemyCard.attack, hero1.curHealth);
        Assert.AreEqual(enemyCard.maxHealth - potion.attack, enemyCard.curHealth);
        Assert.AreEqual(true, hero1.CanAttack());
    }

}
