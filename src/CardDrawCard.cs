/*
 * A hero with 26 maximum health whose 2-cost ability draws one card for the current side.
 */
using UnityEngine;

public class CardDrawCard : SpecificCard {

	public override void Init() {
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 26;
	}

	public override int AbilityCost() {
		return 2;
	}

	public override bool CanUseAbility() {
		// Refused when the hand is at or above its maximum size, or when the deck has no cards
		// left.
		if (GameModel.HandCount() >= GameModel.MaxHandSize()) {
			return false;
		}
		if (GameModel.DeckCount() == 0) {
			return false;
		}
		return true;
	}

	public override void OnUseAbility(WarriorCard obj) {
		GameModel.Draw(GameModel.CurSide());
	}

	public override float AI_ActionScore() {
		// The AI rates a draw at 20 with fewer than 4 cards in hand and at 5 otherwise.
		if (GameModel.HandCount() < 4) {
			return 20.0f;
		}
		return 5.0f;
	}

}
