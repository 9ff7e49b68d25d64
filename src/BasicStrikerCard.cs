/*
 * Card with no abilities: cast cost 2, attack 2, maximum health 3.
 */
using UnityEngine;

public class BasicStrikerCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 2;
		this.parent.maxHealth = 3;
		this.parent.attack = 2;
	}
}
