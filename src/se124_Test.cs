/*
 * Tests card 124 as a side-0 ally whose attack and health follow how many copies are on the board.
 * A copy is 1/1 alone, and all copies are 2/2 with two and up to 4/4 with four. When copies die
 * and are updated, the survivors fall back to the count that remains: 2 to 1 in TestUse, 4 to 2 in
 * the lightning test. TestWithDeathTrap expects copies added while a side-1 card 85 is an item to
 * end in the graveyard after one update.
 */
using SharpUnit;

public class se124_Test : TestCase
{
    private WarriorCard testCard;
    private static int CARD_NUMBER = 124; // Don't repeat this.

    public se124_Test() {}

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
    public void TestUse()
    {
        WarriorCard hero1 = new WarriorCard(20, 0);
        GameModel.SetHero(hero1);
        WarriorCard hero2 = new WarriorCard(20, 1);
        GameModel.SetHero(hero2);

        GameModel.AddAlly(testCard);
        // Alone, the copy is 1/1.
        Assert.AreEqual(1, testCard.attack);
        Assert.AreEqual(1, testCard.curHealth);
        WarriorCard spark = new WarriorCard(CARD_NUMBER, 0);
        GameModel.AddAlly(spark);
        // A second copy raises both to 2/2.
        Assert.AreEqual(2, testCard.attack);
        Assert.AreEqual(2, testCard.curHealth);
        Assert.AreEqual(2, spark.attack);
        Assert.AreEqual(2, spark.curHealth);

        // Deal with testCard's death, see if it boosts the allies.
        testCard.Damage(2);
        Assert.AreEqual(0, testCard.curHealth);
        testCard.Update(7);
        Assert.AreEqual(1, spark.attack);
        Assert.AreEqual(1, spark.curHealth);
    }

    [Test]
    public void TestWithDeathTrap() {
        WarriorCard deathTrap = new WarriorCard(85, 1);
        GameModel.AddItem(deathTrap);
        GameModel.AddAlly(testCard);
        testCard.Update(5);
        // One update after being added under deathTrap puts testCard in the graveyard.
        Assert.True(GameModel.GraveyardContains(testCard));

        WarriorCard spark2 = new WarriorCard(124, 0);
        GameModel.AddAlly(spark2);
        WarriorCard deathTrap2 = new WarriorCard(85, 1); // Should activate me.
        GameModel.AddItem(deathTrap2);
        WarriorCard spark3 = new WarriorCard(124, 0); // Should not activate.

        GameModel.AddAlly(spark3);
        spark3.Update(5);
        // spark3 is destroyed and spark2 ends at 1/1, the value for a single copy, not 2/2.
        Assert.True(GameModel.GraveyardContains(spark3));
        Assert.AreEqual(1, spark2.attack);
        Assert.AreEqual(1, spark2.curHealth);
    }

    [Test]
    public void TestManySparksWithLightning() {
        GameModel.AddAlly(testCard);
        Assert.AreEqual(1, testCard.attack);
        Assert.AreEqual(1, testCard.curHealth);

        // Add a bunch of these.
        WarriorCard spark = new WarriorCard(CARD_NUMBER, 0);
        GameModel.AddAlly(spark);
        Assert.AreEqual(2, testCard.attack);
        Assert.AreEqual(2, testCard.curHealth);
        Assert.AreEqual(2, spark.attack);
        Assert.AreEqual(2, spark.curHealth);

        WarriorCard spark2 = new WarriorCard(CARD_NUMBER, 0);
        GameModel.AddAlly(spark2);
        // Each new copy adds 1 to every copy's attack and health, so with three all are 3/3.
        Assert.AreEqual(3, testCard.attack);
        Assert.AreEqual(3, testCard.curHealth);
        Assert.AreEqual(3, spark.attack);
        Assert.AreEqual(3, spark.curHealth);
        Assert.AreEqual(3, spark2.attack);
        Assert.AreEqual(3, spark2.curHealth);

        WarriorCard spark3 = new WarriorCard(CARD_NUMBER, 0);
        GameModel.AddAlly(spark3);
        Assert.AreEqual(4, testCard.attack);
        Assert.AreEqual(4, testCard.curHealth);
        Assert.AreEqual(4, spark.attack);
        Assert.AreEqual(4, spark.curHealth);
        Assert.AreEqual(4, spark2.attack);
        Assert.AreEqual(4, spark2.curHealth);
        Assert.AreEqual(4, spark3.attack);
        Assert.AreEqual(4, spark3.curHealth);

        // Hurt test card, then zap this and another one.
        // See if the others grow, but not themselves.
        testCard.Damage(1);
        // testCard is at 3 of 4 after Damage(1); lightning is given both testCard and spark as
        // targets before a single OnCast.
        WarriorCard lightning = new WarriorCard(74, 1);
        lightning.SetTarget(testCard);
        lightning.SetTarget(spark);
        lightning.OnCast();
        // Both zapped cards are updated before the graveyard checks.
        testCard.Update(5);
        spark.Update(5);
        Assert.True(GameModel.GraveyardContains(testCard));
        Assert.True(GameModel.GraveyardContains(spark));
        // The two survivors stand at 2 health, the value for two copies.
        Assert.AreEqual(2, spark2.curHealth);
        Assert.AreEqual(2, spark3.curHealth);
    }

}
