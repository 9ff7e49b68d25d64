/*
 * An item that heals the hero by 2 at each turn start through a negative Damage call. The heal
 * happens only when the side has no allies and the hero is below max health.
 */
using UnityEngine;

public class EmptyBoardHealer : SpecificCard {
	
	public EmptyBoardHealer()
	{
	}
	
	public override void Init()
	{
		
		parent.castCost = 4;
        parent.isItemCard = true;
	}

	public override int NumberOfTargets()
	{
		return 0;
	}

	public override bool CanCast()
	{
        return CanCastOnlyOneItem(119); 
	}
	
	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}


	public override void OnTurnStart ()
	{
		if (GameModel.AlliesCount () == 0)
		if (GameModel.GetHero ().curHealth < GameModel.GetHero().maxHealth)
		GameModel.GetHero ().Damage(-2);
	}
    
}
