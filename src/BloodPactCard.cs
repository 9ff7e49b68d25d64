/*
 * Trades 3 health for +3 attack until the owner's next turn starts. OnUseAbility lowers curHealth
 * by 3 and sets usedAbility, which GetAttackValueChange turns into +3 for the parent. OnTurnStart
 * gives the 3 health back and clears the flag. Each step calls UpdateAttack.
 */
using UnityEngine;

public class BloodPactCard : SpecificCard {

	bool usedAbility;

	public override void Init(){
		this.parent.castCost = 4;
		this.parent.maxHealth = 5;
		this.parent.attack = 2;
		this.parent.attackType = AttackTypeEnum.Claw;
	}
	
	public override int AbilityCost()
	{
		return 1;
	}
	
	public override bool CanUseAbility(){
		// Health must be above 3, so paying leaves at least 1: a card at 4 health drops to 1.
		if(parent.curHealth > 3){
			return true;
		}
		return false;
	}

	public override int NumberOfAbilityTargets()
	{
		return 0;
	}
	
	public override int GetAttackValueChange (WarriorCard card)
	{
		if(card != this.parent){
			return 0;
		}
		if(usedAbility){
			return 3;
		}
		return 0;
	}
	
	public override void OnUseAbility (WarriorCard obj)
	{
		parent.SetHealth(parent.curHealth-3);
		usedAbility = true;
		parent.UpdateAttack();
	}
	
	public override void OnTurnStart()
	{
		if(usedAbility){
			parent.SetHealth(parent.curHealth+3);
			usedAbility = false;
			parent.UpdateAttack();
		}
	}
}
