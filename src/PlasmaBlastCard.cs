/*
 * A hero with 26 maximum health whose 5-cost ability deals 4 damage to every ally on both sides,
 * passing parent as the source. It is offered only when the enemy has at least one ally.
 */
using UnityEngine;

public class PlasmaBlastCard : SpecificCard {

	public override void Init() {
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 26;
	}

	public override bool CanUseAbility() {
		if (GameModel.EnemyAlliesCount() == 0) {
			return false;
		}
		return true;
	}

	public override void OnUseAbility(WarriorCard obj) {
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		DoEffect("sfx/PlasmaBlastNishaven", null, 8.0f);
		for (int i = 0; i < GameModel.EnemyAlliesCount(); ++i) {
			GameModel.GetEnemyAlly(i).Damage(4, 6.5f, parent);
		}
		for (int i = 0; i < GameModel.AlliesCount(); ++i) {
			GameModel.GetAlly(i).Damage(4, 6.5f, parent);
		}
	}

	public override int AbilityCost() {
		return 5;
	}

	public override float AI_ActionScore() {
		int actionScore = 0;
		for (int i = 0; i < GameModel.EnemyAlliesCount(); ++i) {
			WarriorCard curCard = GameModel.GetEnemyAlly(i);
			// Each enemy ally adds max(4, health) * castCost, and each own ally subtracts the
			// same. Example: an enemy ally at 2 health costing 3 adds 12 and an own ally at 5
			// health costing 1 subtracts 5, giving 7 / 5 = 1.4.
			actionScore += Mathf.Max(4, curCard.curHealth) * curCard.castCost;
		}
		for (int i = 0; i < GameModel.AlliesCount(); ++i) {
			WarriorCard curCard = GameModel.GetAlly(i);
			actionScore -= Mathf.Max(4, curCard.curHealth) * curCard.castCost;
		}
		float toRet = (float)actionScore / (float)AbilityCost();
		Debug.Log("Card 005 action score: " + toRet);
		return toRet;
	}

}
