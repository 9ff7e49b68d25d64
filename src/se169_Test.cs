/*
 * Tests card 169's ability, both when it may be used and what it does. TestCanUseAbility shows
 * that CanUseAbility depends on the enemy graveyard and on the hand size. It reports false with an
 * empty enemy graveyard, true with two cards there, and false again with eight cards in hand.
 * TestUse calls OnUseAbility directly and checks that one card moves from the enemy graveyard to
 * the hand. It also checks that while the card is in play hero1 takes 1 less damage from each hit.
 */
using SharpUnit;

public class se169_Test : TestCase
{
    private static int CARD_NUMBER = 169;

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
    public void TestCanUseAbility()
    {
        WarriorCard hero1 = new WarriorCard(1, 0);
        GameModel.SetHero(hero1);
        WarriorCard hero2 = new WarriorCard(1, 1);
        GameModel.SetHero(hero2);

        //test shadow energy situation.
        hero1.SetShadowEnergy(8);
        GameModel.SetCurSide(0);
        GameModel.availableMana = 10;
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        //test graveyard situation
        GameModel.SetCurSide(0);
        Assert.AreEqual(0, GameModel.EnemyGraveyardCount());
        // The enemy graveyard is empty here, and that alone makes CanUseAbility report false.
        Assert.False(testCard.CanUseAbility());

        GameModel.SetCurSide(1);
        WarriorCard enemyCard1 = new WarriorCard(21, 1);
        WarriorCard enemyCard2 = new WarriorCard(21, 1);
        // originalOwner is set to 1 by hand before the cards go into the graveyard. From side 0
        // they then count as enemy graveyard cards.
        enemyCard1.originalOwner = 1;
        enemyCard2.originalOwner = 1;
        GameModel.AddGraveyard(enemyCard1);
        GameModel.AddGraveyard(enemyCard2);

        GameModel.SetCurSide(0);
        Assert.AreEqual(2, GameModel.EnemyGraveyardCount());
        // With two cards in the enemy graveyard and an empty hand, the ability can be used.
        Assert.True(testCard.CanUseAbility());

        //hand count situation.
        WarriorCard enemyCard3 = new WarriorCard(21, 0);
        WarriorCard enemyCard4 = new WarriorCard(21, 0);
        WarriorCard enemyCard5 = new WarriorCard(21, 0);
        WarriorCard enemyCard6 = new WarriorCard(21, 0);
        WarriorCard enemyCard7 = new WarriorCard(21, 0);
        WarriorCard enemyCard8 = new WarriorCard(21, 0);
        WarriorCard enemyCard9 = new WarriorCard(21, 0);
        WarriorCard enemyCard10 = new WarriorCard(21, 0);
        GameModel.AddHand(enemyCard3);
        GameModel.AddHand(enemyCard4);
        GameModel.AddHand(enemyCard5);
        GameModel.AddHand(enemyCard6);
        GameModel.AddHand(enemyCard7);
        GameModel.AddHand(enemyCard8);
        GameModel.AddHand(enemyCard9);
        GameModel.AddHand(enemyCard10);
        // Eight side-0 cards fill the hand. CanUseAbility turns false even though the enemy
        // graveyard still holds 2.
        Assert.AreEqual(8, GameModel.HandCount());
        Assert.False(testCard.CanUseAbility());

    }

    [Test]
    public void TestUse()
    {
        //setup test card and description correct.
        WarriorCard hero1 = new WarriorCard(1, 0);
        GameModel.SetHero(hero1);
        WarriorCard hero2 = new WarriorCard(1, 1);
        GameModel.SetHero(hero2);

        //damage to player
        WarriorCard enemyCard = new WarriorCard(21, 1);
        GameModel.AddAlly(enemyCard);

        GameModel.SetCurSide(1);
        WarriorCard enemyCard1 = new WarriorCard(21, 1);
        WarriorCard enemyCard2 = new WarriorCard(21, 1);
        enemyCard1.originalOwner = 1;
        enemyCard2.originalOwner = 1;
        GameModel.AddGraveyard(enemyCard1);
        GameModel.AddGraveyard(enemyCard2);
        // Read with side 1 current, the two cards count as that side's own graveyard.
        Assert.AreEqual(2, GameModel.GraveyardCount());

        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        Assert.AreEqual(0, GameModel.HandCount());
        // The ability is called with a null argument. It moves one card: the hand goes from 0 to
        // 1, and the enemy graveyard goes from 2 to 1.
        testCard.OnUseAbility(null);
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.AreEqual(1, GameModel.EnemyGraveyardCount());

        GameModel.Attack(enemyCard, hero1);
        hero1.Update(5.0f);
        // The opposing ally's hit takes hero1 from 30 to 28, 1 less than its attack of 3.
        Assert.AreEqual(28, hero1.curHealth);

        GameModel.RemoveItem(testCard);
        GameModel.Attack(enemyCard, hero1);
        hero1.Update(5.0f);
        // After removal the full 3 lands: 28 - 3 = 25.
        Assert.AreEqual(25, hero1.curHealth);
    }
}
