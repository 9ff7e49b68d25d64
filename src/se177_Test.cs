/*
 * Tests card 177 held both in the deck and as an item. It checks that an attack on hero1 by card
 * 21 leaves the hand empty, while an attack by card 48 adds one card to it.
 */
using SharpUnit;

public class se177_Test : TestCase
{
    private static int CARD_NUMBER = 177;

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
        // The same card instance is added to the deck and to the items.
        GameModel.AddDeck(testCard);
        GameModel.AddItem(testCard);

        WarriorCard hero1 = new WarriorCard(1, 0);
        GameModel.SetHero(hero1);

        // Neither attacker is added as an ally. Attack is called with them directly.
        WarriorCard enemyCard = new WarriorCard(21, 1);
        WarriorCard enemyCard2 = new WarriorCard(48, 1);

        Assert.AreEqual(0, GameModel.HandCount());
        GameModel.Attack(enemyCard, hero1);
        Assert.AreEqual(0, GameModel.HandCount());
        GameModel.Attack(enemyCard2, hero1);
        // Only card 48's attack changes the hand count, from 0 to 1.
        Assert.AreEqual(1, GameModel.HandCount());
    }

}
