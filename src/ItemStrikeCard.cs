/*
 * A hero with 30 maximum health whose 4-cost ability deals 99 damage to one item, own or enemy,
 * with no CanBeTargeted check. The AI rates the action only when the enemy has an item, and then
 * aims at the first item not owned by the current side.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemStrikeCard : SpecificCard {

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

	public override bool CanUseAbility() {
		if (GameModel.ItemsCount() > 0 || GameModel.EnemyItemsCount() > 0) {
			return true;
		}
		return false;
	}

	public override List<WarriorCard> GetAbilityTargets() {
		List<WarriorCard> toRet = new List<WarriorCard>();
		for (int i = 0; i < GameModel.ItemsCount(); ++i) {
			toRet.Add(GameModel.GetItems(i));
		}
		for (int i = 0; i < GameModel.EnemyItemsCount(); ++i) {
			toRet.Add(GameModel.GetEnemyItem(i));
		}
		return toRet;
	}

	public override float AI_ActionScore() {
		// Own items alone make the ability usable, but the AI rating then drops to -100.
		if (!CanUseAbility() || GameModel.EnemyItemsCount() == 0) {
			return -100.0f;
		}
		return 100.0f;
	}

	public override WarriorCard AI_PickBestTarget() {
		List<WarriorCard> possibleItems = GetAbilityTargets();
		for (int i = 0; i < possibleItems.Count; ++i) {
			// Own items are added to the list first, so this loop skips past them;
			// possibleItems[0] is returned only if every item belongs to the current side.
			if (possibleItems[i].ownerSide != GameModel.CurSide()) {
				return possibleItems[i];
			}
		}
		return possibleItems[0];
	}

}
