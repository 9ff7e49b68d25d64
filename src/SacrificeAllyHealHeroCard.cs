/*
 * Hero with 28 maximum health. Its ability, for a cost of 2, kills a chosen friendly ally with 99
 * damage and heals the player's hero by 5 through negative damage. It is usable only with a
 * friendly ally present and the hero below maximum health. The AI uses it only when at least 5
 * health is missing.
 */
using UnityEngine;
using System.Collections.Generic;

public class SacrificeAllyHealHeroCard : SpecificCard {

	public override void Init(){
		this.parent.cardType = CardTypeEnum.Hero;
		this.parent.maxHealth = 28;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}

	public override int AbilityCost()
	{
		return 2;
	}

	public override List<WarriorCard> GetAbilityTargets(){
		return GetTargets_FriendlyAllies();	
	}
	
	public override void StartTargeting ()
	{
		targets.Clear ();
		MoveCameraToPlayer();
	}

	public override void OnUseAbility (WarriorCard obj)
	{
		UpdateHand();
		BlockInput(4f);

		targets[0].Damage(99, 1f);
		GameModel.GetHero().Damage(-5, 2f);
	}

	public override bool CanUseAbility()
	{
		return (GetTargets_FriendlyAllies().Count > 0 && GameModel.GetHero().curHealth < GameModel.GetHero().maxHealth);
	}

	public override float AI_ActionScore ()
	{
		if(GameModel.GetHero().maxHealth - GameModel.GetHero().curHealth >= 5){
			return 100f;
		}
		return -100f;
	}

	public override WarriorCard AI_PickBestTarget ()
	{
		// Picks the friendly ally with the lowest curHealth, skipping cardNumber 41. Because the
		// test is <=, a tie goes to the later card: healths 3, 2, 2 pick the third. If all are
		// cardNumber 41, list[0] is returned. The list must not be empty.
		List<WarriorCard> list = GetAbilityTargets();
		WarriorCard card = list[0];
		int health = 99;
		
		for(int i = 0; i < list.Count; i++){
			if(list[i].curHealth <= health && list[i].cardNumber != 41){
				card = list[i];
				health = list[i].curHealth;
			}
		}
		return card;
	}
}
