/*
 * A hero with 26 maximum health whose 3-cost ability heals itself for 3 through a negative Damage
 * call, offered only while it is below maximum health.
 */
using UnityEngine;

public class HealingCard : SpecificCard {

	public override void Init() {
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 26;
	}

	public override bool CanUseAbility() {
		if (parent.curHealth < parent.maxHealth) {
			return true;
		}
		return false;
	}

	public override int AbilityCost() {
		return 3;
	}

	public override void OnUseAbility(WarriorCard obj) {
		UpdateHand();
		DoEffect("HealEffect", parent, 4.0f);
		parent.Damage(-3, 3.0f);
	}

	public override float AI_ActionScore() {
		int actionScore = 0;
		// Missing health is floored at 3: 1 missing gives 3 * 5 / 3 = 5, and 9 missing gives 9 * 5
		// / 3 = 15.
		actionScore = Mathf.Max(parent.maxHealth - parent.curHealth, 3) * 5;
		float toRet = (float)actionScore / (float)AbilityCost();
		Debug.Log("Card 008 action score: " + toRet);
		return toRet;
	}

}
