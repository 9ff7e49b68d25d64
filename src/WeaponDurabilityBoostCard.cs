/*
 * For an ability cost of 2, adds 1 durability to the first targetable Weapon among the items.
 * CanUseAbility and OnUseAbility use the same test, so the ability is offered only when such a
 * weapon exists. The parameter and targets are not read, and the loop stops after one weapon.
 */
using UnityEngine;

public class WeaponDurabilityBoostCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 3;		
		this.parent.attack = 2;
		this.parent.maxHealth = 4;
	}

	public override int AbilityCost()
	{
		return 2;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	
	public override void OnUseAbility (WarriorCard card)
	{
		for(int i = 0; i < GameModel.ItemsCount(); i++){
			WarriorCard c = GameModel.GetItems(i);
			if(c.cardType == CardTypeEnum.Weapon && c.CanBeTargeted()){
				GameModel.GetItems(i).durability ++;
				return;
			}
		}
	}
	
	public override bool CanUseAbility(){
		for(int i = 0; i < GameModel.ItemsCount(); i++){
			WarriorCard c = GameModel.GetItems(i);
			if(c.cardType == CardTypeEnum.Weapon && c.CanBeTargeted()){
				return true;
			}
		}
		return false;
	}
}
