/*
 * An item that gives the owner's allies +2 attack and makes the hero unharmable while in play, and
 * destroys itself at the owner's next turn start. OnCast and OnSummoned trigger attack recomputes.
 * OnKilled sets killed, recomputes attack and re-enables harm.
 */
using UnityEngine;

public class RallyItem : SpecificCard {
	
	private bool killed = false;
	
	public RallyItem()
	{
	}
	
	public override void Init()
	{
		
		parent.castCost = 4;
	}

	public override bool CanCast()
	{

		// Casting is blocked while an item numbered 117 is already in play.
		for (int i = 0; i < GameModel.ItemsCount (); i++) {

			if (GameModel.GetItems(i).cardNumber == 117)
				return false;
		}

		return true;
	}
	
	public override void OnCast()
	{
		killed = false;
		GameModel.AddItem(parent);
		
		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			WarriorCard c = GameModel.GetAlly(i);
			c.UpdateAttack();
		}

		GameModel.GetHero ().CanHarmed (false);
	}
	
	public override void OnSummoned(WarriorCard card)
	{

		
		if (card.ownerSide != parent.ownerSide)
			return;
		
		card.UpdateAttack();
	}
	
	public override void OnKilled (WarriorCard killer)
	{
		
		killed = true;
		
		// The current side is switched to the owner so GetAlly and GetHero refer to the owner's
		// cards, then restored.
		int s = GameModel.CurSide ();
		GameModel.SetCurSide (parent.ownerSide);
		
		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			
			WarriorCard c = GameModel.GetAlly(i);
			c.UpdateAttack();
		}

		GameModel.GetHero ().CanHarmed (true);
		
		
		GameModel.SetCurSide (s);
	}

	public override void OnTurnStart ()
	{
		if (GameModel.CurSide () != parent.ownerSide)
			return;

		parent.DestroyCard();
	}
	
	public override int GetAttackValueChange(WarriorCard card)
	{
		if (killed)
			return 0;
		
		if (card.ownerSide != parent.ownerSide)
			return 0;

		if (card.cardType != CardTypeEnum.Ally)
			return 0;
		
		return 2;
	}


    public override float AI_ActionScore()
    {
        int c = 0;
        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            WarriorCard c1 = GameModel.GetAlly(i);
            if (c1.isExhausted == false && c1.CanAttack())
                c++;
        }
        if (c == 0)
            return -100;

        // Gives two-thirds of a point per ready ally. For example, 3 allies that can attack score
        // 2.
        float f = c * 2f;
        return f / 3f;
    }
}
