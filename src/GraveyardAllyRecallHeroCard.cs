/*
 * Hero with 26 maximum health. Its ability, for a cost of 2, moves the newest Ally card from the
 * graveyard back to the hand.
 */
using UnityEngine;

public class GraveyardAllyRecallHeroCard : SpecificCard {

	public override void Init(){
		this.parent.cardType = CardTypeEnum.Hero;
		this.parent.maxHealth = 26;
	}

	public override int AbilityCost()
	{
		return 2;
	}

	public override bool CanUseAbility(){
		// Refused when the hand is full or the graveyard holds no Ally, so a use finds a card to
		// move.
		if(GameModel.HandCount() == GameModel.MaxHandSize()){
			return false;
		}
		for(int i = 0; i < GameModel.GraveyardCount(); i++){
			WarriorCard card = GameModel.GetGraveyard(i);
			if(card.cardType == CardTypeEnum.Ally){
				return true;
			}
		}
		return false;
	}

	public override void OnUseAbility (WarriorCard card)
	{
		// Scanning backwards takes the highest index first and stops after one card.
		for(int i = GameModel.GraveyardCount()-1; i >= 0; i--){
			WarriorCard c = GameModel.GetGraveyard(i);
			if(c.cardType == CardTypeEnum.Ally){
				GameModel.RemoveGraveyard(c);
				GameModel.AddHand(c);
				break;
			}
		}

	}

	/// <summary>
	/// A fixed AI score of 20.
	/// </summary>
	public override float AI_ActionScore ()
	{
		return 20;
	}
}
