/*
 * On its first summon, moves one Ally card from the graveyard back to the hand.
 */
using UnityEngine;

public class AllyRecallOnSummonCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 5;
		this.parent.attack = 5;
		this.parent.maxHealth = 4;
	}


	public override void OnSummoned (WarriorCard obj)
	{
		if(parent.summonedAlready){
			return;
		}

		if(obj != parent){
			return;
		}
		int count = GameModel.GraveyardCount();
		// Scanning from the last index down takes the newest Ally and stops after one; a graveyard
		// with no Ally moves nothing.
		for(int i = count-1; i >= 0 ; i--){
			WarriorCard card = GameModel.GetGraveyard(i);
			if(card.cardType == CardTypeEnum.Ally){
				GameModel.AddHand(card);
				GameModel.RemoveGraveyard(card);
				break;
			}
		}
	}
}
