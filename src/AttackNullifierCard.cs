/*
 * Any card damaged by this card's attack has its baseAttack set to 0, and UpdateAttack then
 * recomputes its attack.
 */
using UnityEngine;

public class AttackNullifierCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 5;
		this.parent.maxHealth = 6;
		this.parent.attack = 3;
	}
	
	public override void OnAttackDamage (WarriorCard attacker, WarriorCard target)
	{
		if(attacker != this.parent){
			return;
		}
		target.baseAttack = 0;
		target.UpdateAttack();
	}
}
