/*
 * Ally-type card with no abilities: cast cost 5, attack 4, maximum health 5.
 */
using UnityEngine;

public class SturdyAllyCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 5;
		this.parent.attack = 4;
		this.parent.maxHealth = 5;
		this.parent.cardType = CardTypeEnum.Ally;
	}

}
