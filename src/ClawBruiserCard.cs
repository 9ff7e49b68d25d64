/*
 * Claw card with no abilities: cast cost 3, attack 2, maximum health 4.
 */
using UnityEngine;

public class ClawBruiserCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 3;
		this.parent.maxHealth = 4;
		this.parent.attack = 2;
		this.parent.attackType = AttackTypeEnum.Claw;
	}

}
