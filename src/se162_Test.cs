/*
 * Tests card 162 by having side 0 cast it and then checking how it changes attacks on hero1 by an
 * opposing ally, both while it is in play and after it is removed. SetUp assigns a new GameModel
 * to the static GameModel.model before each test, so each test starts from a new model instance.
 * TestUse switches sides with SetCurSide and passes turns with EndTurn. It follows enemyCard1's
 * frozenCountdown from 2 to 1 to 0.
 */
using SharpUnit;

public class se162_Test : TestCase
{
    private static int CARD_NUMBER = 162;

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
        //setups
        WarriorCard hero1 = new WarriorCard(1, 0);
        GameModel.SetHero(hero1);
        WarriorCard hero2 = new WarriorCard(1, 1);
        GameModel.SetHero(hero2);

        GameModel.AddDeck(new WarriorCard(1, 0));
        GameModel.AddDeck(new WarriorCard(1, 0));

        WarriorCard enemyCard1 = new WarriorCard(21, 1);
        GameModel.AddAlly(enemyCard1);
        WarriorCard enemyCard2 = new WarriorCard(26, 1);
        GameModel.AddAlly(enemyCard2);
        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);

        //actual test. basically both parts of the effect
        GameModel.Cast(testCard);
        // Casting leaves hero1 at 30. The asserts record the starting numbers used below:
        // enemyCard1 has attack 3 and testCard has defense 2.
        Assert.AreEqual(30, hero1.curHealth);
        Assert.AreEqual(3, enemyCard1.attack);
        Assert.AreEqual(2, testCard.defense);

        GameModel.SetCurSide(1);
        GameModel.Attack(enemyCard1, hero1);
        // The asserted numbers fit a hit reduced by testCard's defense, 30 - (3 - 2) = 29. The
        // same attack also sets enemyCard1's freeze counter to 2.
        Assert.AreEqual(29, hero1.curHealth);
        Assert.AreEqual(2, enemyCard1.frozenCountdown);
        GameModel.EndTurn();
        // Two EndTurn calls take frozenCountdown from 2 to 1. The card still cannot attack, while
        // enemyCard2, which never attacked, can.
        GameModel.EndTurn();

        //make sure defense is damageable and frozen is correct

        Assert.AreEqual(false, enemyCard1.CanAttack());
        Assert.AreEqual(1, enemyCard1.frozenCountdown);

        Assert.AreEqual(true, enemyCard2.CanAttack());
        // One more EndTurn ends the freeze, so both allies can attack again.
        GameModel.EndTurn();
        Assert.AreEqual(true, enemyCard1.CanAttack());
        Assert.AreEqual(true, enemyCard2.CanAttack());

        GameModel.SetCurSide(0);
        // The item is removed while side 0, the side that cast it, is current.
        GameModel.RemoveItem(testCard);
        
        GameModel.SetCurSide(1);
        GameModel.Attack(enemyCard1, hero1);
        // With testCard gone the full attack lands, 29 - 3 = 26, and the counter stays at 0.
        Assert.AreEqual(26, hero1.curHealth);
        Assert.AreEqual(0, enemyCard1.frozenCountdown);
    }

}
