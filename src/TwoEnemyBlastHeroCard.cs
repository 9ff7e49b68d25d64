/*
 * Hero with 28 maximum health. Its ability, for a cost of 4, deals 3 damage to each of two enemies
 * chosen from GetTargets_DifferentEnemies. GetTargets returns the same list. StartTargeting clears
 * targets and turns the camera to the enemy, and OnUseAbility hits every entry in targets before
 * clearing it.
 */
using UnityEngine;
using System.Collections.Generic;

public class TwoEnemyBlastHeroCard : SpecificCard {

	
	public override void Init(){
		this.parent.cardType = CardTypeEnum.Hero;
		this.parent.maxHealth = 28;
	}
	
	public override int AbilityCost()
	{
		return 4;
	}
	
	public override bool CanUseAbility(){
		if(GetAbilityTargets().Count > 0){
			return true;
		}
		return false;
	}
	
	public override void StartTargeting ()
	{
		targets.Clear ();
		MoveCameraToEnemy();
	}
	
	public override List<WarriorCard> GetTargets ()
	{
		return GetAbilityTargets();
	}
	
	public override List<WarriorCard> GetAbilityTargets(){
		return GetTargets_DifferentEnemies();	
	}

	public override int NumberOfAbilityTargets()
	{
		return 2;
	}

	public override void OnUseAbility (WarriorCard card)
	{
		CameraControl.MoveCamera (CameraControl.CameraPosition.All);
		UpdateHand();
		for(int i = 0; i < targets.Count; i++){
			DoEffect("sfx/ArcaneMage", targets[i], 6f);
			targets[i].Damage(3, 4f);
		}
		targets.Clear();
	}
	
	/// <summary>
	/// The AI target uses BestTargetForDamage with the same 3 damage.
	/// </summary>
	public override WarriorCard AI_PickBestTarget ()
	{
		return BestTargetForDamage(GetAbilityTargets(), 3);
	}

	public override void OnTurnStart()
	{
		// Clearing at each turn start stops any selection from carrying into the next turn.
		targets.Clear ();
	}
}
