/*
 * A hero with 30 maximum health whose 4-cost ability deals 99 damage to one targetable enemy ally
 * that is below its maximum health. The AI rates the action at 100 whenever such an ally exists,
 * and picks the ally with the largest curHealth * castCost.
 */
using UnityEngine;
using System.Collections.Generic;

public class WoundedFireballCard : SpecificCard {

	public override void Init() {
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 30;
	}

	public override int AbilityCost() {
		return 4;
	}

	public override void OnUseAbility(WarriorCard card) {
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		DoEffect("sfx/FireBall", targets[0], 3.0f);
		targets[0].Damage(99, 3.0f);
	}

	public override int NumberOfAbilityTargets() {
		return 1;
	}

	public override List<WarriorCard> GetAbilityTargets() {
		List<WarriorCard> toRet = new List<WarriorCard>();
		for (int i = 0; i < GameModel.EnemyAlliesCount(); ++i) {
			WarriorCard curCard = GameModel.GetEnemyAlly(i);
			if (curCard.curHealth < curCard.maxHealth && curCard.CanBeTargeted()) {
				toRet.Add(curCard);
			}
		}
		return toRet;
	}

	public override bool CanUseAbility() {
		return GetAbilityTargets().Count > 0;
	}

	public override float AI_ActionScore() {
		if (GetAbilityTargets().Count > 0) {
			return 100.0f;
		}
		return -100.0f;
	}

	public override WarriorCard AI_PickBestTarget() {
		List<WarriorCard> possibleTargets = GetAbilityTargets();
		WarriorCard bestTarget = null;
		int highestScore = 0;

		for (int i = 0; i < possibleTargets.Count; ++i) {
			// The >= test lets a later candidate win a tie, and because highestScore starts at 0,
			// a candidate scoring 0 is still chosen; scores 6, 12, 12 pick the third. An empty
			// list returns null.
			if (possibleTargets[i].curHealth * possibleTargets[i].castCost >= highestScore) {
				bestTarget = possibleTargets[i];
				highestScore = possibleTargets[i].curHealth * possibleTargets[i].castCost;
			}
		}

		return bestTarget;
	}

}
