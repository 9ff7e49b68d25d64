/*
 * For an ability cost of 1, adds 2 to a friendly ally's curHealth directly, without Heal and
 * without a maxHealth check. That card is kept in gainedHealthCards.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendlyHealerCard : SpecificCard {

	public WarriorCard gainedHealthCards;

	public override void Init(){
		this.parent.castCost = 2;
		this.parent.attack = 0;
		this.parent.maxHealth = 4;
		this.parent.attackType = AttackTypeEnum.Bow;
	}
	
	public override int AbilityCost()
	{
		return 1;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	
	public override List<WarriorCard> GetAbilityTargets(){
		return GetTargets_FriendlyAllies();	
	}
	
	public override void OnUseAbility (WarriorCard card)
	{
		targets[0].curHealth += 2;
		gainedHealthCards = targets[0];
	}
	
	public override bool CanUseAbility(){
		// The ability is refused while the last healed card is still among the friendly allies. It
		// is allowed before any use, or once that card has left.
		if(this.GetTargets_FriendlyAllies().Contains(this.gainedHealthCards)){
			return false;
		}
		return true;
	}

}
