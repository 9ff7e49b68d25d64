/*
 * Card whose CanOpponentDefend returns false for any card passed in.
 */
using UnityEngine;


public class UndefendableCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 3;
		this.parent.attack = 2;
		this.parent.maxHealth = 2;
	}

	public override bool CanOpponentDefend(WarriorCard obj){
		return false;
	}
}
