/*
 * An item castable under CanCastOnlyOneItem(108). Its CanAttack and CanBeTargeted overrides return
 * false for cards of the owner's side, and it moves to the graveyard at its second turn end.
 */
using UnityEngine;

public class TwoTurnItem : SpecificCard {

    public TwoTurnItem()
    {
    }

    public override void Init()
    {

        parent.castCost = 3;
    }

	public override bool CanCast()
	{
		return CanCastOnlyOneItem(108);
	}

    public override void OnCast()
    {
        GameModel.AddItem(parent);
    }

    public override bool CanAttack(WarriorCard check)
    {
        if (check.ownerSide == parent.ownerSide)
            return false;

        return true;
    }

    public override bool CanBeTargeted(WarriorCard check)
    {
        if (check.ownerSide == parent.ownerSide)
            return false;

        return true;
    }

    /// <summary>
    /// Counts every OnTurnEnd call, and only the second one triggers the move to the graveyard.
    /// </summary>
    int counter = 0;
    public override void OnTurnEnd()
    {
        counter++;
        if (counter == 2)
        {
            GameModel.AddGraveyard(parent);
        }
    }

}
