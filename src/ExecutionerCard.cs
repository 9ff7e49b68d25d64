/*
 * A hero with 30 maximum health whose 4-cost ability deals 99 damage to one targetable enemy ally
 * whose cast cost is 4 or less. The AI picks that target with BestTargetForDamage and scores the
 * action from the target's current health.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExecutionerCard : SpecificCard {

	public override void Init() {
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 30;
	}

	public override int AbilityCost() {
		return 4;
	}

	public override List<WarriorCard> GetAbilityTargets() {
		List<WarriorCard> toRet = new List<WarriorCard>();
		for (int i = 0; i < GameModel.EnemyAlliesCount(); ++i) {
			WarriorCard curCard = GameModel.GetEnemyAlly(i);
			// The cost limit is inclusive: an ally with castCost 4 is a valid target, while one
			// with 5 is not.
			if (curCard.castCost <= 4 && curCard.CanBeTargeted()) {
				toRet.Add(curCard);
			}
		}
		return toRet;
	}

	public override bool CanUseAbility() {
		if (GetAbilityTargets().Count == 0) {
			return false;
		}
		return true;
	}

	public override int NumberOfAbilityTargets() {
		return 1;
	}

	public override void OnUseAbility(WarriorCard obj) {
		this.BlockInput(2.0f);
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		targets[0].Damage(99, 0.0f);
	}

	public override WarriorCard AI_PickBestTarget() {
		List<WarriorCard> possibleTargets = GetAbilityTargets();
		WarriorCard bestTarget = BestTargetForDamage(possibleTargets, 99);
		return bestTarget;
	}

	public override float AI_ActionScore() {
		if (!CanUseAbility()) {
			return -100.0f;
		}
		int actionScore = 0;
		WarriorCard bestTarget = AI_PickBestTarget();
		// Example: a target at 6 health gives 6 * 5 = 30, and dividing by cost 4 gives 7.5.
		actionScore = bestTarget.curHealth * 5;
		float toRet = (float)actionScore / (float)AbilityCost();
		return toRet;
	}

}
