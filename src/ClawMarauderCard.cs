/*
 * For an ability cost of 3, deals 4 damage to one enemy from GetTargets_AllEnemies, after turning
 * the camera to the enemy and playing an effect. The ability is offered only while that list is
 * non-empty. The AI picks its target with BestTargetForDamage, passing the same damage of 4.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClawMarauderCard : SpecificCard {
	

	public override void Init(){
		this.parent.castCost = 5;
		this.parent.maxHealth = 5;
		this.parent.attack = 3;
		this.parent.attackType = AttackTypeEnum.Claw;
	}

	public override int AbilityCost()
	{
		return 3;
	}

	public override bool CanUseAbility(){
		if(GetAbilityTargets().Count > 0){
			return true;
		}
		return false;
	}

	public override int NumberOfAbilityTargets()
	{
		return 1;
	}

	public override List<WarriorCard> GetAbilityTargets(){
		return GetTargets_AllEnemies();
	}

	public override void OnUseAbility (WarriorCard obj)
	{
		MoveCameraToEnemy();
		DoEffect("sfx/PlasmaBolt", targets[0], 4f);
		targets[0].Damage(4, 2f, parent);
	}

	public override WarriorCard AI_PickBestTarget ()
	{
		Debug.Log ("45: AI_PickBestTarget");
		return BestTargetForDamage(GetAbilityTargets(), 4);
	}

}
