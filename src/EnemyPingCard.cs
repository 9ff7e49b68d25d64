/*
 * When cast, deals 1 damage to a chosen enemy, and as a free ability deals 2 damage to a chosen
 * enemy. StartTargeting clears targets and moves the card and the camera. OnCast then adds the
 * parent to the allies and damages targets[0]. Casting is limited by CanCastOnlyOneAlly(53).
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyPingCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 3;
		this.parent.attack = 0;
		this.parent.maxHealth = 4;
	}

	public override int NumberOfTargets()
	{
		return 1;
	}
	
	public override List<WarriorCard> GetTargets ()
	{
		return GetTargets_AllEnemies ();
	}
	
	public override void StartTargeting ()
	{
		targets.Clear ();
		MoveCardOutOfTheWay();
		MoveCameraToEnemy();
	}

	public override bool CanCast(){
		return CanCastOnlyOneAlly(53);
	}

	public override void OnCast(){
		GameModel.AddAlly(parent);
		// The check on the count lets a cast with no target picked still place the card.
		if(targets.Count > 0){
			targets[0].Damage(1, 0f, parent);
		}
	}

	public override int NumberOfAbilityTargets()
	{
		return 1;
	}

	public override int AbilityCost()
	{
		return 0;
	}
	
	public override List<WarriorCard> GetAbilityTargets(){
		return GetTargets_AllEnemies();
	}
	
	public override bool CanUseAbility(){
		return (GetAbilityTargets().Count > 0);
	}
	
	public override void OnUseAbility (WarriorCard card)
	{
		MoveCameraToEnemy();
		if(targets.Count > 0){
			targets[0].Damage(2, 0f, parent);
		}
	}
}
