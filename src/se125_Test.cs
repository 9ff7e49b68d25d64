/*
 * Tests card 125 used by side 0 against side 1's deck, which holds one card. The first OnCast
 * leaves that deck empty and puts one card in side 0's hand. After ability exhaustion is cleared,
 * a second OnCast and an update leave the enemy hero at 29.
 */
using SharpUnit;

public class se125_Test : TestCase
{
    private WarriorCard testCard;
    private static int CARD_NUMBER = 125; // Don't repeat this.

    public se125_Test() {}

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new WarriorCard(CARD_NUMBER, 0);
    }

    public override void TearDown() {}

    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestCanUseAbility() {
        WarriorCard hero2 = new WarriorCard(1, 1);
        GameModel.SetHero(hero2);

        GameModel.SetCurSide(1);
        GameModel.AddDeck(new WarriorCard(21, 1));

        GameModel.SetCurSide(0);
        testCard.OnCast();
        testCard.SetAbilityExhausted(false);
        // The single side-1 deck card has moved into side 0's hand.
        Assert.AreEqual(0, GameModel.EnemyDeckCount());
        Assert.AreEqual(1, GameModel.HandCount());
        testCard.OnCast();
        GameModel.GetEnemyHero().Update(1);
        // Hero 1 starts at 30, so the second use costs it 1.
        Assert.AreEqual(29, GameModel.GetEnemyHero().curHealth);
    }

}
