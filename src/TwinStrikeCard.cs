/*
 * A hero with 28 maximum health whose 3-cost ability deals 2 damage to each collected target, with
 * NumberOfAbilityTargets asking for two picks from GetTargets_DifferentEnemies. The targets list
 * is cleared when targeting starts, after use and at each turn start, so a half-made selection
 * does not carry into a later use.
 */
using UnityEngine;
using System.Collections.Generic;

public class TwinStrikeCard : SpecificCard {

	public override void Init() {
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 28;
	}

	public override int AbilityCost() {
		return 3;
	}

	public override void OnUseAbility(WarriorCard card) {
		this.BlockInput(1.0f);
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		// The loop runs over targets.Count rather than a fixed 2, so whatever picks were collected
		// each take damage.
		for (int i = 0; i < targets.Count; ++i) {
			targets[i].Damage(2, 0.1f);
		}
		targets.Clear();
	}

	public override void StartTargeting() {
		targets.Clear();
		MoveCameraToEnemy();
	}

	public override int NumberOfAbilityTargets() {
		return 2;
	}

	public override List<WarriorCard> GetAbilityTargets() {
		return GetTargets_DifferentEnemies();
	}

	public override bool CanUseAbility() {
		if (GetAbilityTargets().Count > 0) {
			return true;
		}
		return false;
	}

	public override WarriorCard AI_PickBestTarget() {
		return BestTargetForDamage(GetAbilityTargets(), 2);
	}

	public override float AI_ActionScore() {
		if (GetAbilityTargets().Count == 0) {
			return -100.0f;
		}
		return 100.0f;
	}

	public override void OnTurnStart() {
		targets.Clear();
	}

}
