/*
 * Attachment cast onto the player's hero. For that hero's attacks, GetAttackDamageIncrease returns
 * an increase equal to the incoming dmg. CanCast refuses when a card with the same cardNumber is
 * already attached, so only one copy goes on.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroAttachmentCard : SpecificCard {
	
	public override void Init(){
		this.parent.castCost = 5;
	}
	
	public override int NumberOfTargets()
	{
		return 0;
	}

	public override bool CanCast(){
		WarriorCard card = GameModel.GetHero();
		for(int i = 0; i < card.attachedCards.Count; i++){
			if(card.attachedCards[i].cardNumber == parent.cardNumber){
				return false;
			}
		}
		return true;
	}

	public override int GetAttackDamageIncrease(WarriorCard check, int dmg){
		if(check != parent.attachedTo){
			return 0;
		}
		return dmg;
	}

	public override void OnCast(){
		MoveCameraToPlayer();
		parent.attachedTo = GameModel.GetHero();
		parent.attachedTo.AttachCard(parent);
		DoEffect("sfx/PriestBuff", parent.attachedTo, 3f);
	}
	
	/// <summary>
	/// Unparents the card's object if there is one, removes the card from the hero's attachedCards,
	/// then destroys it.
	/// </summary>
	public override void Detatch(){
		if(parent.gameObject){
			parent.gameObject.transform.parent = null;
		}
		WarriorCard c = parent.attachedTo;
		c.attachedCards.Remove(parent);
		parent.DestroyCard();
	}
}
