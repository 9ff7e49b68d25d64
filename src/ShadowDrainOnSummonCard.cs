/*
 * On its first summon, sets the enemy hero's shadowEnergy to its current value minus 1. It also
 * raises the player's hero's curHealth and maxHealth by 1 each.
 */
using UnityEngine;

public class ShadowDrainOnSummonCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 3;
		this.parent.attack = 1;
		this.parent.maxHealth = 3;
		this.parent.attackType = AttackTypeEnum.Bow;
	}


	public override void OnSummoned (WarriorCard card)
	{
		if(parent.summonedAlready){
			return;
		}

		if(card != parent){
			return;
		}
		int amt = GameModel.GetEnemyHero().shadowEnergy;
		GameModel.GetEnemyHero().SetShadowEnergy(amt-1);
		GameModel.GetHero().curHealth++;
		GameModel.GetHero().maxHealth++;
	}
}
