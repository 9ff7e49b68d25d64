/*
 * Fangs card with no abilities: cast cost 1, attack 1, maximum health 2.
 */
using UnityEngine;

public class FangsHuntCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 1;
		this.parent.maxHealth = 2;
		this.parent.attack = 1;
		this.parent.attackType = AttackTypeEnum.Fangs;
	}

}
