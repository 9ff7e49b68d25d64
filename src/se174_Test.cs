/*
 * Tests card 174 attached to a hero next to a weapon card. Calling OnKilled on it raises the
 * weapon's durability by 1. The check sits inside TestSetup.
 */
using SharpUnit;

public class se174_Test : TestCase
{
    private static int CARD_NUMBER = 174;

    private WarriorCard testCard;
    private WarriorCard weaponCard;
    private WarriorCard heroCard;
    private WarriorCard enemyCard;

    // invoked before each test case
    public override void SetUp ()
    {
        GameModel.model = new GameModel();
        this.testCard = new WarriorCard(CARD_NUMBER, 0);
        // Durability is overridden to 1 right after construction, and TestSetup asserts that
        // value.
        testCard.durability = 1;
        this.weaponCard = new WarriorCard(188, 0);
        this.heroCard = new WarriorCard(2, 0);
        this.enemyCard = new WarriorCard(21, 1);

        GameModel.AddAlly(enemyCard);
        GameModel.AddAlly(heroCard);
        GameModel.AddItem(weaponCard);
        GameModel.AddItem(testCard);

        // Both cards are attached to the same hero, which links the weapon to testCard's OnKilled
        // effect.
        heroCard.AttachCard(testCard);
        heroCard.AttachCard(weaponCard);
    }

    // invoked after each test case
    public override void TearDown ()
    {
    }

    [Test]
    public void TestSetup ()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
        Assert.AreEqual(1, testCard.durability);
        Assert.AreEqual(3, enemyCard.attack);
        Assert.AreEqual(2, weaponCard.durability);

        testCard.OnKilled();
        // OnKilled takes the weapon's durability from 2 to 3.
        Assert.AreEqual(3, weaponCard.durability);
    }

}
