/*
 * A hero with 27 maximum health and no active ability that, on OnSpecialCase, blocks input for one
 * second and draws a card for its owner's side.
 */
using UnityEngine;

public class DrawOnSpecialCard : SpecificCard {

	public override void Init() {
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 27;
	}

	public override bool CanUseAbility() {
		return false;
	}

	public override void OnSpecialCase() {
		this.BlockInput(1.0f);
		GameModel.Draw(parent.ownerSide);
	}

}
