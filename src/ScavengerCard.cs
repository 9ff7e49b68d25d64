/*
 * When its attack leaves the target at 0 health or less, removes the target from the allies. If
 * the target was an Ally, this card gains 1 maximum health, heals 1 and gains 1 base attack.
 */
using UnityEngine;

public class ScavengerCard : SpecificCard {
	
	public override void Init(){
		this.parent.castCost = 2;
		this.parent.attack = 2;
		this.parent.maxHealth = 2;
	}
	
	public override void OnAttackDamage(WarriorCard attacker, WarriorCard target){
		if(attacker != parent){
			return;
		}
		if(target.curHealth <= 0){
			GameModel.RemoveAlly(target);
			if(target.cardType == CardTypeEnum.Ally){
				parent.maxHealth++;
				parent.Heal (1);
				parent.baseAttack++;
				parent.UpdateAttack ();
			}
		}
	}
}
