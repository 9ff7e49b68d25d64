/*
 * A hero with 30 maximum health and no usable ability that adds 2 to its own attack damage only.
 */
using UnityEngine;

public class SwordsmanCard : SpecificCard {

	public override void Init() {
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 30;
	}

	public override int AbilityCost() {
		return 0;
	}

	public override bool CanUseAbility() {
		return false;
	}

	public override int GetAttackDamageIncrease(WarriorCard check, int dmg) {
		if (check != parent) {
			return 0;
		}
		return 2;
	}

}
