/*
 * For an ability cost of 1, sets one enemy ally's baseAttack to 0 and recomputes its attack.
 */
using UnityEngine;
using System.Collections.Generic;

public class AttackDisableAbilityCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 4;
		this.parent.attack = 2;
		this.parent.maxHealth = 4;
	}

	public override int AbilityCost()
	{
		return 1;
	}
	
	public override List<WarriorCard> GetAbilityTargets(){
		return GetTargets_EnemyAllies();	
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	
	public override bool CanUseAbility(){
		// Usable only while the hero returned by GetHero(parent) has shadowEnergy above 0 and at
		// least one enemy ally exists.
		bool enemyHeroCanCast = (GameModel.GetHero(parent).shadowEnergy > 0) ? true : false;
		if(enemyHeroCanCast && GameModel.EnemyAlliesCount() > 0){
			return true;
		}
		return false;
	}

	public override void OnUseAbility (WarriorCard card)
	{
		// The chosen card is read from targets[0], not from the parameter.
		targets[0].baseAttack = 0;
		targets[0].UpdateAttack ();
	}
}
