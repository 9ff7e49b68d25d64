/*
 * Bow card with no abilities: cast cost 2, attack 3, maximum health 1.
 */
using UnityEngine;

public class BowMarksmanCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 2;
		this.parent.maxHealth = 1;
		this.parent.attack = 3;
		this.parent.attackType = AttackTypeEnum.Bow;
	}
}
