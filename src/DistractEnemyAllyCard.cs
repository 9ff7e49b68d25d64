/*
 * For an ability cost of 2, distracts one enemy ally through Distract(1). Targets must be able to
 * attack, be targetable and have distractedCountdown at 0 or below, so a card already distracted
 * is not offered again. The ability is usable only while such a target exists, and the AI chooses
 * one with BestTargetToDisable.
 */
using UnityEngine;
using System.Collections.Generic;

public class DistractEnemyAllyCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 3;
		this.parent.attack = 3;
		this.parent.maxHealth = 4;
	}

	public override int AbilityCost()
	{
		return 2;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	
	public override List<WarriorCard> GetAbilityTargets(){
		List<WarriorCard> ret = new List<WarriorCard>();
		for(int i = 0; i < GameModel.EnemyAlliesCount(); i++){
			WarriorCard c = GameModel.GetEnemyAlly(i);
			if(c.CanAttack() && c.CanBeTargeted() && c.distractedCountdown <= 0){
				ret.Add(c);
			}
		}
		return ret;
	}
	
	public override void OnUseAbility (WarriorCard card)
	{
		targets[0].Distract(1);
	}

	public override bool CanUseAbility(){
		if(GetAbilityTargets().Count > 0){
			return true;
		}
		return false;
	}

	public override WarriorCard AI_PickBestTarget ()
	{
		return BestTargetToDisable(GetAbilityTargets());
	}
}
