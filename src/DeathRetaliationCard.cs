/*
 * On death, deals 2 damage to the hero returned by GetHero(parent). Death counts if the parent is
 * in the graveyard or its health is exactly 0.
 */
using UnityEngine;

public class DeathRetaliationCard : SpecificCard {
	
	public override void Init(){
		this.parent.castCost = 5;
		this.parent.attack = 6;
		this.parent.maxHealth = 5;
	}

	public override void OnKilled (WarriorCard killer)
	{
		if(GameModel.GraveyardContains(parent) || parent.curHealth == 0){
			GameModel.GetHero(parent).Damage(2);
		}
	}
	
}
