/*
 * Tests card 167 by casting it for side 0 and having a side-1 ally attack three side-0 allies in
 * turn. EnemyHandCount is read while side 1 is current. With the card in play it rises by one
 * after each attacked ally is updated, and after RemoveItem a third attack leaves it unchanged.
 */
using SharpUnit;

public class se167_Test : TestCase
{
    private static int CARD_NUMBER = 167;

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

        // Three side-0 allies of card 26 serve as the targets, one for each attack below.
        WarriorCard enemyCard1 = new WarriorCard(26, 0);
        GameModel.AddAlly(enemyCard1);
        WarriorCard enemyCard2 = new WarriorCard(26, 0);
        GameModel.AddAlly(enemyCard2);
        WarriorCard enemyCard3 = new WarriorCard(26, 0);
        GameModel.AddAlly(enemyCard3);

        WarriorCard enemyCard = new WarriorCard(21, 1);
        GameModel.AddAlly(enemyCard);

        // The deck gets three cards, one for each planned attack.
        WarriorCard enemyDeck1 = new WarriorCard(21, 0);
        GameModel.AddDeck(enemyDeck1);
        WarriorCard enemyDeck2 = new WarriorCard(21, 0);
        GameModel.AddDeck(enemyDeck2);
        WarriorCard enemyDeck3 = new WarriorCard(21, 0);
        GameModel.AddDeck(enemyDeck3);

        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        //check to make sure light action is correct
        Assert.AreEqual(0, GameModel.HandCount());
        GameModel.SetCurSide(1);
        GameModel.Attack(enemyCard, enemyCard1);
        // Update(5.0f) on the attacked ally comes before each count, and the count goes to 1, then
        // 2.
        enemyCard1.Update(5.0f);
        Assert.AreEqual(1, GameModel.EnemyHandCount());
        GameModel.Attack(enemyCard, enemyCard2);
        enemyCard2.Update(5.0f);
        Assert.AreEqual(2, GameModel.EnemyHandCount());

        //remove Lights
        GameModel.RemoveItem(testCard);
        GameModel.SetCurSide(1);
        GameModel.Attack(enemyCard, enemyCard3);
        enemyCard3.Update(5.0f);
        // With the card removed, attacking the third ally leaves EnemyHandCount at 2.
        Assert.AreEqual(2, GameModel.EnemyHandCount());
    }

}
