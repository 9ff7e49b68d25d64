/*
 * Card that calls SetCanBeAttacked(false) on itself at both turn start and turn end.
 */
using UnityEngine;

public class UntargetableTurnCard : SpecificCard {
	
	public override void Init(){
		this.parent.castCost = 5;
		this.parent.maxHealth = 3;
		this.parent.attack = 4;
	}


	
	public override void OnTurnStart ()
	{
		this.parent.SetCanBeAttacked(false);
	}
	
	public override void OnTurnEnd ()
	{
		this.parent.SetCanBeAttacked(false);
	}
}
