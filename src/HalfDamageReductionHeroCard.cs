/*
 * Hero with 28 maximum health and no usable ability. For damage aimed at itself, it returns half
 * of dmg as both attack and defend reduction.
 */
using UnityEngine;

public class HalfDamageReductionHeroCard : SpecificCard {

	public override void Init(){
		this.parent.cardType = CardTypeEnum.Hero;
		this.parent.maxHealth = 28;
	}

	public override int AbilityCost()
	{
		return 0;
	}
	
	public override bool CanUseAbility(){
		return false;
	}


	public override int GetAttackDamageReduction(WarriorCard check, int dmg){
		if(check != this.parent){
			return 0;
		}
		// The cast truncates: 5 damage gives 2.5, which becomes a reduction of 2.
		int amt = (int)((float)dmg/2f);
		return amt;
	}
	
	public override int GetDefendDamageReduction(WarriorCard check, int dmg){
		if(check != this.parent){
			return 0;
		}
		int amt = (int)((float)dmg/2f);
		return amt;
	}
	
}
