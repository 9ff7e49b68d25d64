/*
 * Card with no abilities: cast cost 1, attack 0, maximum health 2.
 */
using UnityEngine;

public class ZeroAttackWallCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 1;
		this.parent.attack = 0;
		this.parent.maxHealth = 2;
	}
}
