using SharpUnit;
using UnityEngine;

public class se161_Test : TestCase
{
	private static int CARD_NUMBER = 161;
	private WarriorCard testCard;

	public override void SetUp()
	{
        GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestUse()
	{
        var hero = new WarriorCard(1, 0);
        GameModel.SetHero(hero);
        var enemyHero = new WarriorCard(1, 1);
        GameModel.SetHero(enemyHero);

        GameModel.AddDeck(new WarriorCard(1, 0));
        GameModel.AddDeck(new WarriorCard(1, 0));
        GameModel.AddDeck(new WarriorCard(1, 0));
        GameModel.AddDeck(new WarriorCard(1, 0));

        Assert.AreEqual(30, hero.curHealth);

        GameModel.SetCurSide(1);
        var secret = new WarriorCard(73, 1); 
        hero.AttachCard(secret);
        secret.SetTarget(hero);
        Assert.AreEqual(1, hero.attachedCards.Count);
        GameModel.EndTurn();
        GameModel.SetCurSide(0);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        // Casting does not remove the attached card. It is gone only by the check after the second
        // EndTurn.
        Assert.AreEqual(1, hero.attachedCards.Count);

        GameModel.EndTurn();

        hero.Update(5);

        Assert.AreEqual(29, hero.curHealth);

        GameModel.EndTurn();

        hero.Update(5);

        // Between the two checks, health drops by 2 (29 to 27). Each of the other steps while the
        // card is in play costs 1.
        Assert.AreEqual(27, hero.curHealth);
        Assert.AreEqual(0, hero.attachedCards.Count);

        GameModel.EndTurn();

        GameModel.EndTurn();
        hero.Update(5);

        Assert.AreEqual(26, hero.curHealth);
		// Once the card is removed from items, the next two EndTurn calls and the Update cost no
		// health, and the hero stays at 26.
		GameModel.RemoveItem(testCard);

        GameModel.EndTurn();

        GameModel.EndTurn();
        hero.Update(5);

        Assert.AreEqual(26, hero.curHealth);
	}
}
