/*
 * Tests card 172 as an item on the hero. An attack on the hero is reduced by the item's
 * durability, and the attacker's attack is lowered afterward.
 */
using SharpUnit;

public class se172_Test : TestCase
{
    private static int CARD_NUMBER = 172;

    private WarriorCard testCard;
    private WarriorCard heroCard;
    private WarriorCard enemyCard;
    // invoked before each test case
    public override void SetUp ()
    {
        GameModel.model = new GameModel();
        this.testCard = new WarriorCard(CARD_NUMBER, 0);
        this.enemyCard = new WarriorCard(21, 1);
        heroCard = new WarriorCard(2, 0);

        // Card 2 is set as the hero without setting cardType. TestSetup checks that it is Hero on
        // its own.
        GameModel.SetHero(heroCard);
        GameModel.AddItem(testCard);
        GameModel.AddAlly(enemyCard);
    }

    // invoked after each test case
    public override void TearDown ()
    {
    }

    [Test]
    public void TestSetup ()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
        Assert.True(heroCard.cardType == CardTypeEnum.Hero);
        Assert.True(enemyCard.cardType == CardTypeEnum.Ally);
    }

    [Test]
    public void TestDamageToHero()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
        Assert.True(heroCard.cardType == CardTypeEnum.Hero);
        Assert.True(testCard.cardType == CardTypeEnum.Armor);
        Assert.AreEqual(3, enemyCard.attack);
        Assert.AreEqual(30, heroCard.curHealth);
        // Attack and durability are captured before the attack, since the expected damage is
        // worked out from them.
        int attackDealt = enemyCard.attack;
        int durability = testCard.durability;
        GameModel.Attack(enemyCard, heroCard);
        // The hero loses attackDealt - durability from maxHealth.
        Assert.AreEqual(heroCard.maxHealth - (attackDealt - durability), heroCard.curHealth);
        // After hitting the hero, the attacker's attack drops from 3 to 2.
        Assert.AreEqual(2, enemyCard.attack);
    }
}
