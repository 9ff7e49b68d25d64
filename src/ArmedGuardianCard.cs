/*
 * A hero with 28 maximum health and no usable ability that adds 1 to its own attack and defend
 * damage while GameModel.GetWeapon returns a weapon for it.
 */
using UnityEngine;

public class ArmedGuardianCard : SpecificCard {

	public override void Init() {
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 28;
	}

	public override int AbilityCost() {
		return 0;
	}

	public override bool CanUseAbility() {
		return false;
	}

	public override int GetAttackDamageIncrease(WarriorCard check, int dmg) {
		// Every other card passing through this hook gets no bonus.
		if (check != parent) {
			return 0;
		}
		if (GameModel.GetWeapon(parent) != null) {
			return 1;
		}
		return 0;
	}

	public override int GetDefendDamageIncrease(WarriorCard check, int dmg) {
		if (check != parent) {
			return 0;
		}
		if (GameModel.GetWeapon(parent) != null) {
			return 1;
		}
		return 0;
	}

}
