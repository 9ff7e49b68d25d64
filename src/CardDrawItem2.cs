/*
 * An item costing 5 that stays in play. Its OnSpecialCase blocks input briefly and draws a card
 * for the owner's side. Casting is governed by CanCastOnlyOneItem(107).
 */
using UnityEngine;

public class CardDrawItem2 : SpecificCard {
	
	public CardDrawItem2()
	{
	}
	
	public override void Init()
	{
		
		parent.castCost = 5;
		parent.isItemCard = true;
	}

	public override bool CanCast()
	{
		return CanCastOnlyOneItem(107);
	}
	
	public override void OnCast()
	{
		
		GameModel.AddItem (parent);
	}

    public override void OnSpecialCase()
    {
        BlockInput(0.5f);
        GameModel.Draw(parent.ownerSide);
    }


    public override float AI_ActionScore()
    {
        if (CanCast())
        {
            return 100f;
        }
        return -100;
    }
}
