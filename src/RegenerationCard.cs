/*
 * Claw card that heals itself by 1 at each turn start while below maximum health.
 */
using UnityEngine;


public class RegenerationCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 3;
		this.parent.maxHealth = 4;
		this.parent.attack = 3;
		this.parent.attackType = AttackTypeEnum.Claw;
	}
	

	public override void OnTurnStart ()
	{
		if(parent.curHealth < parent.maxHealth){
			parent.Heal(1);
		}
	}

}
