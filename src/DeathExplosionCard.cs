/*
 * On death, hits back for 2 damage. With no killer, the enemy hero takes it during the sacrifice
 * or draw game states and the player's own hero otherwise. A killer that is neither in the allies
 * nor either hero takes nothing.
 */
using UnityEngine;

public class DeathExplosionCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 3;
		this.parent.maxHealth = 2;
		this.parent.attack = 2;
	}

	public override void OnKilled (WarriorCard killer)
	{


		// Acts only when health has actually reached 0 or below.
		if(parent.curHealth <= 0){
			if(killer == null){
				if(GameModel.CurGameState() == GameModel.GameStateType.sacrifice || GameModel.CurGameState() == GameModel.GameStateType.draw){
					GameModel.GetEnemyHero().Damage (2, .5f, parent);
				}
				else {
					GameModel.GetHero().Damage (2, .5f, parent);
				}
				
			}
			else if(GameModel.AlliesContains(killer) || GameModel.GetHero() == killer || GameModel.GetEnemyHero() == killer){
				killer.Damage(2, .5f, parent);
			}
		}
	}
}
