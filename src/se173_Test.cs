/*
 * Tests card 173 attached to an ally. After the ally is damaged, calling the ability with a null
 * argument heals the target chosen through SetTarget by 1.
 */
using SharpUnit;

public class se173_Test : TestCase
{
    private static int CARD_NUMBER = 173;

    private WarriorCard testCard;
    private WarriorCard allyCard;
    private WarriorCard enemyCard;



    // invoked before each test case
    public override void SetUp ()
    {
        GameModel.model = new GameModel();
        this.testCard = new WarriorCard(CARD_NUMBER, 0);
        this.allyCard = new WarriorCard(21, 0);

        this.allyCard.cardType = CardTypeEnum.Ally;
        // The card is attached to the ally in SetUp, before either card is registered with
        // GameModel.
        allyCard.AttachCard(testCard);

        this.enemyCard = new WarriorCard(21, 1);
        enemyCard.cardType = CardTypeEnum.Ally;

        GameModel.AddItem(testCard);
        GameModel.AddAlly(allyCard);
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
    }

    [Test]
    public void TestUseAbility()
    {
        Assert.AreEqual(4, allyCard.curHealth);
        Assert.AreEqual(3, enemyCard.attack);

        GameModel.Attack(enemyCard, allyCard);
        // The side-1 ally's attack of 3 takes the ally from 4 to 1.
        Assert.AreEqual(1, allyCard.curHealth);

        testCard.SetTarget(allyCard);
        // The target comes from SetTarget, not from the null argument. The ability then raises the
        // ally's health from 1 to 2.
        testCard.OnUseAbility(null);
        Assert.AreEqual(2, allyCard.curHealth);
    }

}
