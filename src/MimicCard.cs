/*
 * A hero with 28 maximum health that takes on the enemy hero's behavior. It builds a second card
 * object, proxy, and forwards its ability, targeting, AI, damage-modifier, targetability,
 * attack-damage and turn hooks to it. The proxy is created on the first forwarded call and then
 * kept, so the copied behavior is fixed at that moment even if the enemy hero changes later. Init
 * is not forwarded, so health and type come from this class rather than from the copied hero.
 */
using UnityEngine;
using System.Collections.Generic;

public class MimicCard : SpecificCard {

	/// <summary>
	/// Null until SetupProxy first runs; after that it shares this card's parent, so the copied
	/// hooks act on the mimic's own card.
	/// </summary>
	private SpecificCard proxy;

	public override void Init() {
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 28;
	}

	private void SetupProxy() {
		if (proxy == null) {
			// GetEnemyHero is read relative to the current side, so the side is switched to the
			// mimic's owner and restored afterwards; otherwise a call made during the other side's
			// turn would look up the wrong hero.
			int oldSide = GameModel.CurSide();
			GameModel.SetCurSide(parent.ownerSide);
			switch (GameModel.GetEnemyHero().cardNumber) {
			case 1: proxy = new ExecutionerCard(); break;
			case 2: proxy = new SwordsmanCard(); break;
			case 3: proxy = new ArmedGuardianCard(); break;
			case 4: proxy = new ChargerCard(); break;
			case 5: proxy = new PlasmaBlastCard(); break;
			case 6: proxy = new IceShardCard(); break;
			case 7: proxy = new DetachCard(); break;
			case 8: proxy = new HealingCard(); break;
			case 9: proxy = new AmbushCard(); break;
			case 10: proxy = new DrawOnSpecialCard(); break;
			case 11: proxy = new ItemStrikeCard(); break;
			case 12: proxy = new WoundedFireballCard(); break;
			case 13: proxy = new TwinStrikeCard(); break;
			// A mimic facing a mimic gets the base SpecificCard instead of building another
			// MimicCard inside this one.
			case 14: proxy = new SpecificCard(); break;
			case 15: proxy = new CardDrawCard(); break;
			case 16: proxy = new GraveyardAllyRecallHeroCard(); break;
			case 17: proxy = new HalfDamageReductionHeroCard(); break;
			case 18: proxy = new HiddenStealthHeroCard(); break;
			case 19: proxy = new SacrificeAllyHealHeroCard(); break;
			case 20: proxy = new TwoEnemyBlastHeroCard(); break;
			// Any number outside 1 to 20 gets the base SpecificCard.
			default: proxy = new SpecificCard(); break;
			}
			// The proxy's Init is never called, so it does not overwrite parent's maxHealth or
			// cardType with the copied hero's values.
			proxy.parent = parent;
			GameModel.SetCurSide(oldSide);
		}
	}

	public override bool CanUseAbility() {
		SetupProxy();
		return proxy.CanUseAbility();
	}

	public override int AbilityCost() {
		SetupProxy();
		return proxy.AbilityCost();
	}

	public override int NumberOfAbilityTargets() {
		SetupProxy();
		return proxy.NumberOfAbilityTargets();
	}

	public override List<WarriorCard> GetAbilityTargets() {
		SetupProxy();
		return proxy.GetAbilityTargets();
	}

	public override void StartTargeting() {
		SetupProxy();
		proxy.StartTargeting();
	}

	/// <summary>
	/// Forwarded so that chosen targets collect in the proxy, where the proxy's own OnUseAbility
	/// reads them.
	/// </summary>
	public override void SetTarget(WarriorCard obj) {
		SetupProxy();
		proxy.SetTarget(obj);
	}

	public override void OnUseAbility(WarriorCard card) {
		SetupProxy();
		proxy.OnUseAbility(card);
	}

	public override void OnSpecialCase() {
		SetupProxy();
		proxy.OnSpecialCase();
	}

	public override float AI_ActionScore() {
		SetupProxy();
		return proxy.AI_ActionScore();
	}

	public override WarriorCard AI_PickBestTarget() {
		SetupProxy();
		return proxy.AI_PickBestTarget();
	}

	public override int GetAttackDamageIncrease(WarriorCard check, int dmg) {
		SetupProxy();
		return proxy.GetAttackDamageIncrease(check, dmg);
	}

	public override int GetAttackDamageReduction(WarriorCard check, int dmg) {
		SetupProxy();
		return proxy.GetAttackDamageReduction(check, dmg);
	}

	public override int GetDefendDamageIncrease(WarriorCard check, int dmg) {
		SetupProxy();
		return proxy.GetDefendDamageIncrease(check, dmg);
	}

	public override int GetDefendDamageReduction(WarriorCard check, int dmg) {
		SetupProxy();
		return proxy.GetDefendDamageReduction(check, dmg);
	}

	public override bool CanBeTargeted(WarriorCard check) {
		SetupProxy();
		return proxy.CanBeTargeted(check);
	}

	public override void OnAttackDamage(WarriorCard attacker, WarriorCard target) {
		SetupProxy();
		proxy.OnAttackDamage(attacker, target);
	}

	public override void OnTurnStart() {
		SetupProxy();
		proxy.OnTurnStart();
	}

	public override void OnTurnEnd() {
		SetupProxy();
		proxy.OnTurnEnd();
	}

}
