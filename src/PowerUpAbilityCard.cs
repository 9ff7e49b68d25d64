/*
 * For an ability cost of 2, raises its own attack by 2 until the owner's next turn starts. The
 * ability is always allowed. OnUseAbility sets usedAbility and recomputes attack, and
 * GetAttackValueChange adds 2 while the flag is set. OnTurnStart clears it and recomputes. A
 * second use in the same turn still gives only +2.
 */
using UnityEngine;

public class PowerUpAbilityCard : SpecificCard {
	
	bool usedAbility;
	
	public override void Init(){
		this.parent.castCost = 3;
		this.parent.maxHealth = 4;
		this.parent.attack = 2;
	}

	public override int AbilityCost()
	{
		return 2;
	}

	public override bool CanUseAbility(){
		return true;
	}

	public override int NumberOfAbilityTargets()
	{
		return 0;
	}
	
	public override void OnUseAbility (WarriorCard obj)
	{
		usedAbility = true;
		parent.UpdateAttack();
	}

	public override int GetAttackValueChange (WarriorCard card)
	{
		if(card != this.parent){
			return 0;
		}
		if(usedAbility){
			return 2;
		}
		return 0;
	}

	public override void OnTurnStart()
	{
		if(usedAbility){
			usedAbility = false;
			parent.UpdateAttack();
		}
	}
}
