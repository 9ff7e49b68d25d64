/*
 * Tests card 171's ability after it is attached to a hero. Using it costs 2 durability and changes
 * how attacks on the hero affect the attacking side-1 allies. The test steps GameModel.turnCounter
 * by hand. On the first turn three attacks leave all three attackers in place. On the next turn
 * each attack removes one attacker, and on the turn after that the count holds at 1. The hero
 * takes 3 from every hit.
 */
using SharpUnit;

public class se171_Test : TestCase
{
    private static int CARD_NUMBER = 171;

    private WarriorCard testCard;
    private WarriorCard heroCard;
    private WarriorCard enemyCard0;
    private WarriorCard enemyCard1;
    private WarriorCard enemyCard2;
    // invoked before each test case
    public override void SetUp ()
    {
        GameModel.model = new GameModel();
        this.testCard = new WarriorCard(CARD_NUMBER, 0);
        this.heroCard = new WarriorCard(2, 0);
        // cardType is set to Hero explicitly before SetHero is called.
        heroCard.cardType = CardTypeEnum.Hero;
        this.enemyCard0 = new WarriorCard(21, 1);
        this.enemyCard1 = new WarriorCard(21, 1);
        this.enemyCard2 = new WarriorCard(21, 1);

        // testCard is registered as an ally as well as being attached to the hero in the test.
        GameModel.AddAlly(testCard);
        GameModel.AddAlly(heroCard);
        GameModel.SetHero(heroCard);
        GameModel.AddAlly(enemyCard0);
        GameModel.AddAlly(enemyCard1);
        GameModel.AddAlly(enemyCard2);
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
    public void TestUseAbility ()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
        Assert.AreEqual(4, testCard.durability);

        heroCard.AttachCard(testCard);
        testCard.OnUseAbility(heroCard);
        // Using the ability lowers durability from 4 to 2 and leaves all three side-1 allies in
        // play.
        Assert.AreEqual(2, testCard.durability);
        Assert.AreEqual(3, GameModel.AlliesCount(1));

        //protector effects
        Assert.AreEqual(30, heroCard.curHealth);
        GameModel.Attack(enemyCard0, heroCard);
        Assert.AreEqual(3, GameModel.AlliesCount(1));
        Assert.AreEqual(27, heroCard.curHealth);
        // turnCounter is raised directly rather than through EndTurn.
        GameModel.turnCounter++;

        Assert.AreEqual(3, GameModel.AlliesCount(1));
        GameModel.Attack(enemyCard0, heroCard);
        Assert.AreEqual(24, heroCard.curHealth);
        // On this turn each attack reduces the side-1 ally count by one, 3 to 2 to 1, while the
        // hero still takes 3 per hit.
        Assert.AreEqual(2, GameModel.AlliesCount(1));
        GameModel.Attack(enemyCard1, heroCard);
        Assert.AreEqual(21, heroCard.curHealth);
        Assert.AreEqual(1, GameModel.AlliesCount(1));
        GameModel.turnCounter++;

        Assert.AreEqual(1, GameModel.AlliesCount(1));
        GameModel.Attack(enemyCard2, heroCard);
        Assert.AreEqual(18, heroCard.curHealth);
        // On the following turn the remaining attacker stays in play.
        Assert.AreEqual(1, GameModel.AlliesCount(1));
    }
}
