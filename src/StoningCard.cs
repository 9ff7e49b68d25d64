/*
 * Claw card whose ability, for a cost of 1, stones one enemy ally through Stone(1). Candidates
 * must be able to attack, be targetable and have stonedCountdown at 0 or below, so a card already
 * stoned is not offered again. CanUseAbility allows the ability only while such a candidate
 * exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoningCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 3;
		this.parent.attack = 3;
		this.parent.maxHealth = 4;
		this.parent.attackType = AttackTypeEnum.Claw;
	}

	public override int AbilityCost()
	{
		return 1;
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
		List<WarriorCard> ret = new List<WarriorCard>();
		for(int i = 0; i < GameModel.EnemyAlliesCount(); i++){
			WarriorCard c = GameModel.GetEnemyAlly(i);
			if(c.CanAttack() && c.CanBeTargeted() && c.stonedCountdown <= 0){
				ret.Add(c);
			}
		}
		return ret;
	}
	
	public override void OnUseAbility (WarriorCard obj)
	{
		targets[0].Stone(1);
	}
}
