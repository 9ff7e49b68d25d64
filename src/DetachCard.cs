/*
 * A 2-cost ability that removes every attachment from one card. The candidates are cards carrying
 * at least one attachment: the own hero and allies, plus the enemy hero, enemy allies and enemy
 * items that pass CanBeTargeted. Targeting starts with the camera showing the whole board. For the
 * AI, score adds or subtracts 10 per listed attachment number and flips the sign for enemy cards;
 * AI_ActionScore returns the best score, and AI_PickBestTarget returns the card that earned it.
 */
using UnityEngine;
using System.Collections.Generic;

public class DetachCard : SpecificCard {

	/// <summary>
	/// Unlike the hero cards, Init here leaves parent's card type and maximum health untouched.
	/// </summary>
	public override void Init() {
	
	}

	public override int AbilityCost() {
		return 2;
	}

	public override bool CanUseAbility() {
		if (GetAbilityTargets().Count > 0) {
			return true;
		}
		return false;
	}

	public override int NumberOfAbilityTargets() {
		return 1;
	}

	public override List<WarriorCard> GetAbilityTargets() {
		List<WarriorCard> toRet = new List<WarriorCard>();
		WarriorCard curCard = GameModel.GetHero();
		// Friendly cards skip the CanBeTargeted check that enemy cards have to pass.
		if (curCard.attachedCards.Count > 0) {
			toRet.Add(curCard);
		}
		for (int i = 0; i < GameModel.AlliesCount(); ++i) {
			curCard = GameModel.GetAlly(i);
			if (curCard.attachedCards.Count > 0) {
				toRet.Add(curCard);
			}
		}
		curCard = GameModel.GetEnemyHero();
		if (curCard.attachedCards.Count > 0 && curCard.CanBeTargeted()) {
			toRet.Add(curCard);
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount(); ++i) {
			curCard = GameModel.GetEnemyAlly(i);
			if (curCard.attachedCards.Count > 0 && curCard.CanBeTargeted()) {
				toRet.Add(curCard);
			}
		}
		// Only enemy items are scanned; the own side's items are never candidates.
		for (int i = 0; i < GameModel.EnemyItemsCount(); ++i) {
			curCard = GameModel.GetEnemyItem(i);
			if (curCard.attachedCards.Count > 0 && curCard.CanBeTargeted()) {
				toRet.Add(curCard);
			}
		}
		return toRet;
	}

	public override void StartTargeting() {
		targets.Clear();
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
	}

	public override void OnUseAbility(WarriorCard card) {
		targets[0].RemoveAttachCards();
	}

	public override float AI_ActionScore() {
		List<WarriorCard> possibleTargets = GetAbilityTargets();
		// With no candidates the loop does not run and -999 is returned.
		float bestScore = -999;
		for (int i = 0; i < possibleTargets.Count; ++i) {
			if (score(possibleTargets[i]) > bestScore) {
				bestScore = score(possibleTargets[i]);
			}
		}
		return bestScore;
	}

	public override WarriorCard AI_PickBestTarget() {
		List<WarriorCard> possibleTargets = GetAbilityTargets();
		float bestScore = -999;
		int bestTargeti = 0;
		// Only a strictly higher score replaces the current best, so the earlier candidate wins a
		// tie; on an empty list bestTargeti stays 0 and indexing possibleTargets[0] throws
		// ArgumentOutOfRangeException.
		for (int i = 0; i < possibleTargets.Count; ++i) {
			if (score(possibleTargets[i]) > bestScore) {
				bestTargeti = i;
				bestScore = score(possibleTargets[i]);
			}
		}
		return possibleTargets[bestTargeti];
	}

	/// <summary>
	/// Attachment numbers in neither list add nothing. Example: an own hero carrying 73 scores +10
	/// * 1 = 10, and an enemy ally carrying 92 and 154 scores -20 * -1 = 20.
	/// </summary>
	private float score(WarriorCard card) {
		float coef = 0;
		if (card.ownerSide == parent.ownerSide) {
			coef = 1.0f;
		}
		else {
			coef = -1.0f;
		}

		int[] removalCards = { 92, 97, 133, 154}; // Card numbers of attachments that help the card they are on
		int[] synergyCards = { 67, 72, 73, 75, 80, 82, 83, 89, 100 }; // Card numbers of attachments that hurt the card they are on

		List<int> removalList = new List<int>(removalCards);
		List<int> synergyList = new List<int>(synergyCards);

		float toRet = 0;

		for (int i = 0; i < card.attachedCards.Count; ++i) {
			if (removalList.Contains(card.attachedCards[i].cardNumber)) {
				toRet -= 10.0f;
			}
			else if (synergyList.Contains(card.attachedCards[i].cardNumber)) {
				toRet += 10.0f;
			}
		}

		toRet *= coef;

		return toRet;
	}

}
