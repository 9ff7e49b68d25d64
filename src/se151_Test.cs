using SharpUnit;
using UnityEngine;

public class se151_Test : TestCase
{
	private static int CARD_NUMBER = 151;
	private WarriorCard testCard;

	public override void SetUp()
	{
        GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);

        var won1 = new WarriorCard(77, 0); 
        var won2 = new WarriorCard(77, 1); 

        GameModel.AddItem(won1);
        GameModel.AddItem(won2);

        var ally1 = new WarriorCard(26, 0); 
        var ally2 = new WarriorCard(21, 0); 

        GameModel.AddAlly(ally1); 
        GameModel.AddAlly(ally2);

        var enenmy1 = new WarriorCard(26, 1); 
        var enenmy2 = new WarriorCard(21, 1); 

        GameModel.AddAlly(enenmy1); 
        GameModel.AddAlly(enenmy2);

        var hero = new WarriorCard(1, 0); 
        GameModel.SetHero(hero);
        var enenmyHero = new WarriorCard(1, 1); 
        GameModel.SetHero(enenmyHero);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestCanCast()
	{
        Assert.True(testCard.CanCast());
        // A separate copy is cast so that testCard itself stays uncast and can be asked CanCast
        // again.
        var card = new WarriorCard(CARD_NUMBER, 0);
        card.OnCast();
        Assert.False(testCard.CanCast());
		// Destroying the active copy makes casting possible again, so the block lasts only while a
		// copy exists.
		card.DestroyCard();
		Assert.True(testCard.CanCast());
        // A side-1 copy blocks the side-0 card too, so the check is not split by side.
        var card2 = new WarriorCard(CARD_NUMBER, 1);
        card2.OnCast();
        Assert.False(testCard.CanCast());
	}

	[Test]
	public void TestCast()
	{
        Assert.True(GameModel.GetAlly(0).CanAttack());
        Assert.True(GameModel.GetAlly(1).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(0).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(1).CanAttack());

        testCard.OnCast();

        Assert.False(GameModel.GetAlly(0).CanAttack());
        Assert.False(GameModel.GetAlly(1).CanAttack());
        Assert.False(GameModel.GetEnemyAlly(0).CanAttack());
        Assert.False(GameModel.GetEnemyAlly(1).CanAttack());

        // Allies added after the cast are blocked as well, so the effect reaches newcomers and not
        // only the allies present at cast time.
        var ally3 = new WarriorCard(26, 0); 
        GameModel.AddAlly(ally3);
        var enemy3 = new WarriorCard(26, 1); 
        GameModel.AddAlly(enemy3);

        Assert.False(ally3.CanAttack());
        Assert.False(enemy3.CanAttack());

        // The side is reset to 0 before each EndTurn. The block still holds after the first
        // EndTurn and is gone after the second, for all six allies.
        GameModel.SetCurSide(0);
        GameModel.EndTurn();

        Assert.False(GameModel.GetAlly(0).CanAttack());
        Assert.False(GameModel.GetAlly(1).CanAttack());
        Assert.False(GameModel.GetAlly(2).CanAttack());
        Assert.False(GameModel.GetEnemyAlly(0).CanAttack());
        Assert.False(GameModel.GetEnemyAlly(1).CanAttack());
        Assert.False(GameModel.GetEnemyAlly(2).CanAttack());

        GameModel.SetCurSide(0);
        GameModel.EndTurn();

        Assert.True(GameModel.GetAlly(0).CanAttack());
        Assert.True(GameModel.GetAlly(1).CanAttack());
        Assert.True(GameModel.GetAlly(2).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(0).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(1).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(2).CanAttack());
	}
	
    [Test]
    public void TestDestroyed()
	{
        Assert.True(GameModel.GetAlly(0).CanAttack());
        Assert.True(GameModel.GetAlly(1).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(0).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(1).CanAttack());

        testCard.OnCast();

        Assert.False(GameModel.GetAlly(0).CanAttack());
        Assert.False(GameModel.GetAlly(1).CanAttack());
        Assert.False(GameModel.GetEnemyAlly(0).CanAttack());
        Assert.False(GameModel.GetEnemyAlly(1).CanAttack());
		// Adding the card to the graveyard is enough to restore attacking, with no EndTurn needed.
		GameModel.AddGraveyard(testCard);

        Assert.True(GameModel.GetAlly(0).CanAttack());
        Assert.True(GameModel.GetAlly(1).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(0).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(1).CanAttack());
	}
}
