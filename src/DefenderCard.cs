/*
 * Card with cast cost 2, attack 2 and maximum health 1, flagged through isDefender.
 */
using UnityEngine;

public class DefenderCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 2;
		this.parent.attack = 2;
		this.parent.maxHealth = 1;
		this.parent.isDefender = true;
	}

}
