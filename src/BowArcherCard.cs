/*
 * Bow card with no abilities: cast cost 5, attack 2, maximum health 5.
 */
using UnityEngine;

public class BowArcherCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 5;
		this.parent.attack = 2;
		this.parent.maxHealth = 5;
		this.parent.attackType = AttackTypeEnum.Bow;
	}
}
