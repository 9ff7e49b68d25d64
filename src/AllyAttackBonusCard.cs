/*
 * Once per turn, adds 1 damage to an attack by another Ally on the parent's side during that
 * side's own turn. GetAttackDamageIncrease and OnAttackDamage run the same checks, so the first
 * attack that gets the bonus also sets usedAbility. OnTurnEnd clears the flag for the next turn.
 */
using UnityEngine;

public class AllyAttackBonusCard : SpecificCard {

	bool usedAbility;

	public override void Init(){
		this.parent.castCost = 1;
		this.parent.attack = 0;
		this.parent.maxHealth = 2;
	}

	public override int GetAttackDamageIncrease(WarriorCard check, int dmg){
		if(usedAbility){
			return 0;
		}
		if(check.ownerSide != parent.ownerSide){
			return 0;
		}
		if(GameModel.CurSide() != parent.ownerSide){
			return 0;
		}
		if(check == parent){
			return 0;
		}
		if(check.cardType != CardTypeEnum.Ally){
			return 0;
		}
		return 1;
	}

	public override void OnAttackDamage(WarriorCard attacker, WarriorCard target){
		if(usedAbility){
			return;
		}

		if(attacker.ownerSide != parent.ownerSide){
			return;
		}
		if(GameModel.CurSide() != parent.ownerSide){
			return;
		}
		if(attacker == parent){
			return;
		}
		if(attacker.cardType != CardTypeEnum.Ally){
			return;
		}
		usedAbility = true;
	}

	public override void OnTurnEnd ()
	{
		usedAbility = false;
	}

}
