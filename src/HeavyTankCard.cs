/*
 * Card with no abilities: cast cost 6, attack 3, maximum health 8.
 */
using UnityEngine;

public class HeavyTankCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 6;
		this.parent.maxHealth = 8;
		this.parent.attack = 3;
	}

}
