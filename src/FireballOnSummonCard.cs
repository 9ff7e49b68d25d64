/*
 * On its first summon, if the enemy has more resources than the player, the enemy resource at
 * index 0 takes 99 damage after an effect. With equal or fewer enemy resources, nothing happens.
 */
using UnityEngine;

public class FireballOnSummonCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 4;
		this.parent.maxHealth = 3;
		this.parent.attack = 2;
	}
	
	public override void OnSummoned (WarriorCard obj)
	{
		if(parent.summonedAlready){
			return;
		}
		if(obj != parent){
			return;
		}
		if(GameModel.EnemyResourcesCount() <= GameModel.ResourcesCount()){
			return;
		}
		MoveCameraToEnemy();
		DoEffect("sfx/Fireball", GameModel.GetEnemyResource(0), 3f);
		GameModel.GetEnemyResource(0).Damage(99, 3f);
	}
}
