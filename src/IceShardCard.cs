/*
 * A hero with 26 maximum health whose 4-cost ability deals 4 damage to one enemy ally from
 * GetTargets_EnemyAllies, with an effect played on that target.
 */
using UnityEngine;
using System.Collections.Generic;

public class IceShardCard : SpecificCard {

	public override void Init() {
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 26;
	}

	public override int AbilityCost() {
		return 4;
	}

	public override bool CanUseAbility() {
		// Counts enemy allies directly rather than calling GetAbilityTargets.
		if (GameModel.EnemyAlliesCount() > 0) {
			return true;
		}
		return false;
	}

	public override int NumberOfAbilityTargets() {
		return 1;
	}

	public override List<WarriorCard> GetAbilityTargets() {
		return GetTargets_EnemyAllies();
	}

	public override void OnUseAbility(WarriorCard card) {
		DoEffect("sfx/IceShardEladwen", targets[0], 5.0f);
		targets[0].Damage(4, 4.0f);
	}

	public override WarriorCard AI_PickBestTarget() {
		return BestTargetForDamage(GetAbilityTargets(), 4);
	}

	public override float AI_ActionScore() {
		// The AI rating is a constant 20, whatever the board state.
		return 20.0f;
	}

}
