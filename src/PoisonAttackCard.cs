/*
 * Poisons each card this card damages as the attacker. OnSpecialCase is overridden to do nothing.
 */
using UnityEngine;

public class PoisonAttackCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 4;
		this.parent.attack = 1;
		this.parent.maxHealth = 5;
	}
	
	public override void OnAttackDamage(WarriorCard attacker, WarriorCard target){
		if(attacker != parent){
			return;
		}
		
		target.Poison();
	}

	public override void OnSpecialCase ()
	{
	}
}
