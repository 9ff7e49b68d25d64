/*
 * Bow card with no abilities costing 5, with attack 4; it sets curHealth as well as maxHealth to
 * 4.
 */
using UnityEngine;

public class BowBruteCard : SpecificCard {


	public override void Init(){
		this.parent.castCost = 5;
		this.parent.attack = 4;
		this.parent.curHealth = 4;
		this.parent.maxHealth = 4;
		this.parent.attackType = AttackTypeEnum.Bow;
	}
	
}
