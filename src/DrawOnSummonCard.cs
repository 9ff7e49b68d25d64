/*
 * The first time the parent itself is summoned, draws one card for the current side and blocks
 * input for one second. The local summonedAlready flag stops any repeat.
 */
using UnityEngine;

public class DrawOnSummonCard : SpecificCard {

	bool summonedAlready;
	public override void Init(){
		this.parent.castCost = 4;
		this.parent.maxHealth = 2;
		this.parent.attack = 4;
		this.parent.attackType = AttackTypeEnum.Magic;
	}

	public override void OnSummoned (WarriorCard obj)
	{
		if(this.parent != obj){return;}
		if(summonedAlready){
			return;
		}
		summonedAlready = true;
		GameModel.Draw(GameModel.CurSide());
		BlockInput(1f);
	}

}
