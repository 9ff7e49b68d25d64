/*
 * Card with no abilities: cast cost 2, attack 1, maximum health 4.
 */
using UnityEngine;

public class SmallStrikerCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 2;
		this.parent.maxHealth = 4;
		this.parent.attack = 1;
	}
}
