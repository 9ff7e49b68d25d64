/*
 * Card with no abilities: cast cost 3, attack 3, maximum health 3.
 */
using UnityEngine;

public class BalancedThreeCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 3;
		this.parent.attack = 3;
		this.parent.maxHealth = 3;
	}
}
