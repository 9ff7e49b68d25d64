/*
 * Draws one card for its owner each time this card deals attack damage as the attacker.
 */
using UnityEngine;

public class AttackDrawCard : SpecificCard {
	
	public override void Init(){
		this.parent.castCost = 4;
		this.parent.attack = 2;
		this.parent.maxHealth = 4;
	}
	
	public override void OnAttackDamage(WarriorCard attacker, WarriorCard target){
		if(attacker == parent){
			GameModel.Draw(parent.ownerSide);
		}
	}
}
