/*
 * When the parent itself is summoned, SetExhausted(false) makes it ready at once. If any attached
 * card has cardNumber 89, the method returns first and the exhausted state stays as it was.
 */
using UnityEngine;

public class BowRechargeOnSummonCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 1;
		this.parent.attack = 1;
		this.parent.maxHealth = 1;
		this.parent.attackType = AttackTypeEnum.Bow;
	}

	public override void OnSummoned(WarriorCard card){
		if(card != parent){
			return;
		}
		for(int i = 0; i < parent.attachedCards.Count; i++){
			if(parent.attachedCards[i].cardNumber == 89){
				return;
			}
		}
		parent.SetExhausted (false);
	}
	
}
