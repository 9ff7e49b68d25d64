/*
 * Tests card 165, whose effect raises the attack and health of side 0's ally and protects hero1.
 * The three tests check the buff, its removal through OnKilled and RemoveItem, and its end when
 * another card is cast. The stat checks only happen after an Update(5.0f) call on the affected
 * card. Each test gets a new static GameModel.model from SetUp.
 */
using SharpUnit;

public class se165_Test : TestCase
{
    private static int CARD_NUMBER = 165;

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

        // Despite its name, this ally is created for side 0, the side that casts testCard, so it
        // is the one the asserts expect to be buffed.
        WarriorCard enemyCard = new WarriorCard(21, 0);
        GameModel.AddAlly(enemyCard);

        WarriorCard enemyCard2 = new WarriorCard(21, 1);
        GameModel.AddAlly(enemyCard2);

        Assert.AreEqual(3, enemyCard.attack);
        Assert.AreEqual(4, enemyCard.curHealth);

        //add in test card
        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        enemyCard.Update(5.0f);
        // After the Update the buff shows as attack 3 to 5 and health 4 to 5.
        Assert.AreEqual(5, enemyCard.attack);
        Assert.AreEqual(5, enemyCard.curHealth);
        Assert.AreEqual(2, testCard.defense);

        GameModel.Attack(enemyCard2, hero1);
        // The opposing ally's attack of 3 takes only 1 from hero1, in line with testCard's defense
        // of 2.
        Assert.AreEqual(29, hero1.curHealth);
        // OnKilled is called before RemoveItem. The next Update then brings the ally back to
        // attack 3 and health 4.
        testCard.OnKilled();

        GameModel.RemoveItem(testCard);
        enemyCard.Update(5.0f);
        Assert.AreEqual(3, enemyCard.attack);
        Assert.AreEqual(4, enemyCard.curHealth);
        GameModel.Attack(enemyCard2, hero1);
        // Without the defense the full 3 lands: 29 - 3 = 26.
        Assert.AreEqual(26, hero1.curHealth);
    }

    [Test]
    public void TestWithArmoredSandworm()
    {
        WarriorCard hero1 = new WarriorCard(1, 0);
        GameModel.SetHero(hero1);

        // Card 36 starts at 5 health. The test checks that testCard adds 1 to it and that the
        // bonus is taken back after removal.
        WarriorCard araghast = new WarriorCard(36, 0);
        GameModel.AddAlly(araghast);
        Assert.AreEqual(5, araghast.curHealth);

        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        araghast.Update(5.0f);
        Assert.AreEqual(6, araghast.curHealth);
        testCard.OnKilled();
        GameModel.RemoveItem(testCard);
        araghast.Update(5.0f);
        Assert.AreEqual(5, araghast.curHealth);
    }

    [Test]
    public void TestReplace()
    {
        WarriorCard hero1 = new WarriorCard(1, 0);
        GameModel.SetHero(hero1);

        WarriorCard araghast = new WarriorCard(36, 0);
        GameModel.AddAlly(araghast);
        Assert.AreEqual(5, araghast.curHealth);

        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        araghast.Update(5.0f);
        Assert.AreEqual(6, araghast.curHealth);

        // Casting card 162 while testCard is out, then updating both cards, returns the ally to 5
        // health without any RemoveItem call. So the second cast alone ends testCard's bonus.
        WarriorCard testCard2 = new WarriorCard(162, 0);
        GameModel.AddHand(testCard2);
        GameModel.Cast(testCard2);

        testCard.Update(5.0f);
        araghast.Update(5.0f);
        Assert.AreEqual(5, araghast.curHealth);
    }

}
