/*
 * A hero with 27 maximum health whose 2-cost ability puts one friendly ally into ambush and
 * stealth by setting both countdowns to 1, but only where a countdown is at 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class AmbushCard : SpecificCard {

	public override void Init() {
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 27;
	}

	public override int AbilityCost() {
		return 2;
	}

	public override bool CanUseAbility() {
		if (GameModel.AlliesCount() > 0) {
			return true;
		}
		return false;
	}

	public override int NumberOfAbilityTargets() {
		return 1;
	}

	public override List<WarriorCard> GetAbilityTargets() {
		return GetTargets_FriendlyAllies();
	}

	public override void StartTargeting() {
		targets.Clear();
		MoveCameraToPlayer();
	}

	public override void OnUseAbility(WarriorCard card) {
		// A countdown other than 0 is left as it is, so using the ability on an ally that is
		// already hidden does not reset it.
		if (targets[0].ambushCountdown == 0) {
			targets[0].ambushCountdown = 1;
		}
		if (targets[0].stealthCountdown == 0) {
			targets[0].stealthCountdown = 1;
		}
	}

}
