/*
 * On death, draws two cards for its owner. Death counts if the parent is in the graveyard or its
 * health is exactly 0.
 */
using UnityEngine;

public class DrawOnDeathCard : SpecificCard {

	
	public override void Init(){
		this.parent.castCost = 4;
		this.parent.attack = 2;
		this.parent.maxHealth = 2;
	}

	public override void OnKilled (WarriorCard killer)
	{
		if(GameModel.GraveyardContains(parent) || parent.curHealth == 0){
			GameModel.Draw(parent.ownerSide);
			GameModel.Draw(parent.ownerSide);
		}
	}
	
}
