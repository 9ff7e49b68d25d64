/*
 * Gives +1 attack to every Ally-type card on the parent's side while abilityActive is set, through
 * GetAttackValueChange. The flag turns on at turn start or when the parent itself is first
 * summoned. It turns off at turn end, and also on a change of control or on death if these happen
 * during the owner's turn. Each switch calls UpdateAttack on every ally so the bonus is
 * recomputed.
 */
using UnityEngine;

public class AllyAttackAuraCard : SpecificCard {

	public override void Init(){
		this.parent.castCost = 3;
		this.parent.maxHealth = 4;
		this.parent.attack = 2;
		this.parent.attackType = AttackTypeEnum.Bow;
	}
	
	public override bool CanCast(){
		return CanCastOnlyOneAlly(32);
	}

	bool abilityActive;
	public override void OnTurnStart ()
	{
		abilityActive = true;
		for(int i = 0; i < GameModel.AlliesCount(); i++){
			WarriorCard card = GameModel.GetAlly(i);
			card.UpdateAttack();
		}
	}

	public override void OnSummoned (WarriorCard obj)
	{
		// Cards already summoned return here, so only a first summon turns on the aura or updates
		// a newly arrived ally.
		if(obj.summonedAlready){
			return;
		}
		if(obj == parent){
			OnTurnStart();
		} else if(obj.ownerSide == parent.ownerSide) {
			obj.UpdateAttack ();
		}
	}

	public override void ChangeControl (WarriorCard card)
	{
		Debug.Log("Aldon ChangeControl");
		if(GameModel.CurSide() == parent.ownerSide){
			OnTurnEnd ();
		}
	}

	public override void OnKilled (WarriorCard killer)
	{
		if(GameModel.CurSide() == parent.ownerSide){
			OnTurnEnd ();
		}
	}

	public override void OnTurnEnd(){
		abilityActive = false;
		for(int i = 0; i < GameModel.AlliesCount(); i++){
			WarriorCard card = GameModel.GetAlly(i);
			card.UpdateAttack();
		}
	}

	public override int GetAttackValueChange(WarriorCard card){
		if(!abilityActive){
			return 0;
		}
		if(card.cardType != CardTypeEnum.Ally){
			return 0;
		}
		if(card.ownerSide != parent.ownerSide){
			return 0;
		}
		return 1;
	}
}
