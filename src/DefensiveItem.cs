/*
 * An item that stays in play once cast and alters CanOpponentDefend. Casting is governed by
 * CanCastOnlyOneItem(106).
 */
using UnityEngine;

public class DefensiveItem : SpecificCard {

    public DefensiveItem()
    {

    }

    public override void Init()
    {

        parent.castCost = 3;
		parent.isItemCard = true;
    }

	public override bool CanCast()
	{
		return CanCastOnlyOneItem(106);
	}

    public override void OnCast()
    {

        GameModel.AddItem(parent);
    }


	public override bool CanOpponentDefend (WarriorCard check)
	{
		// Allies always get true. Among other card types, only those belonging to the item's owner
		// get false.
		if (check.cardType == CardTypeEnum.Ally)
			return true;
		if (check.ownerSide == parent.ownerSide)
			return false;
		
		return true;
	}
}
