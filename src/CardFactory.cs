/*
 * Turns a card number into a new SpecificCard subclass instance by testing the number against 1 to
 * 200 in turn. Each call allocates a fresh object, so two cards with the same number do not share
 * per-instance state such as MimicCard's cached proxy. Numbers outside 1 to 200 fall through to a
 * plain SpecificCard. The first twenty numbers match the hero cases that MimicCard switches on,
 * and several later numbers appear in DetachCard's attachment scoring lists.
 */
using UnityEngine;

class CardFactory {

	/// <summary>
	/// The new card has no parent yet; the card classes here read parent in Init and in their
	/// hooks, so it has to be assigned before use, as MimicCard does with proxy.parent.
	/// </summary>
	public static SpecificCard Create(int cardNo) {

		SpecificCard card;

		// 1: hero with 30 health whose 4-cost ability deals 99 damage to an enemy ally of cast
		// cost 4 or less.
		if (cardNo == 1) {
			card = new ExecutionerCard();
		}
		else if (cardNo == 2) {
			// 2: hero with 30 health and +2 attack damage, with no usable ability.
			card = new SwordsmanCard();
		}
		else if (cardNo == 3) {
			// 3: hero with 28 health that gets +1 attack and defend damage while holding a weapon.
			card = new ArmedGuardianCard();
		}
		else if (cardNo == 4) {
			// 4: same +2 attack bonus as number 2, but with 28 health instead of 30.
			card = new ChargerCard();
		}
		else if (cardNo == 5) {
			// 5: 5-cost ability dealing 4 damage to every ally on both sides.
			card = new PlasmaBlastCard();
		}
		else if (cardNo == 6) {
			// 6: 4-cost ability dealing 4 damage to one enemy ally.
			card = new IceShardCard();
		}
		else if (cardNo == 7) {
			// 7: 2-cost ability that removes all attachments from one card; its Init leaves health
			// and type unset.
			card = new DetachCard();
		}
		else if (cardNo == 8) {
			// 8: hero with 26 health whose 3-cost ability heals itself for 3.
			card = new HealingCard();
		}
		else if (cardNo == 9) {
			// 9: 2-cost ability that sets the ambush and stealth countdowns on a friendly ally.
			card = new AmbushCard();
		}
		else if (cardNo == 10) {
			// 10: no active ability; draws a card for its owner whenever OnSpecialCase fires.
			card = new DrawOnSpecialCard();
		}
		else if (cardNo == 11) {
			// 11: 4-cost ability dealing 99 damage to any item on either side.
			card = new ItemStrikeCard();
		}
		else if (cardNo == 12) {
			// 12: 4-cost ability dealing 99 damage to an enemy ally that is below maximum health.
			card = new WoundedFireballCard();
		}
		else if (cardNo == 13) {
			// 13: 3-cost ability dealing 2 damage to each of two targets.
			card = new TwinStrikeCard();
		}
		else if (cardNo == 14) {
			// 14: copies the enemy hero's behavior; MimicCard maps 14 to the base SpecificCard, so
			// a mimic facing a mimic gets no ability from it.
			card = new MimicCard();
		}
		else if (cardNo == 15) {
			// 15: 2-cost ability that draws one card while the hand has room and the deck is not
			// empty.
			card = new CardDrawCard();
		}
		else if (cardNo == 16) {
			// 16 to 20 are the last cases in MimicCard's switch, which builds the same classes for
			// those numbers.
			card = new GraveyardAllyRecallHeroCard();
		}
		else if (cardNo == 17) {
			card = new HalfDamageReductionHeroCard();
		}
		else if (cardNo == 18) {
			card = new HiddenStealthHeroCard();
		}
		else if (cardNo == 19) {
			card = new SacrificeAllyHealHeroCard();
		}
		else if (cardNo == 20) {
			card = new TwoEnemyBlastHeroCard();
		}
		else if (cardNo == 21) {
			card = new DistractEnemyAllyCard();
		}
		else if (cardNo == 22) {
			card = new UndefendableCard();
		}
		else if (cardNo == 23) {
			card = new FireballOnSummonCard();
		}
		else if (cardNo == 24) {
			card = new ItemRecallOnSummonCard();
		}
		else if (cardNo == 25) {
			card = new BowRechargeOnSummonCard();
		}
		else if (cardNo == 26) {
			card = new BasicStrikerCard();
		}
		else if (cardNo == 27) {
			card = new ZeroAttackWallCard();
		}
		else if (cardNo == 28) {
			card = new BalancedThreeCard();
		}
		else if (cardNo == 29) {
			card = new UntargetableTurnCard();
		}
		else if (cardNo == 30) {
			card = new BowMarksmanCard();
		}
		else if (cardNo == 31) {
			card = new AttackNullifierCard();
		}
		else if (cardNo == 32) {
			card = new AllyAttackAuraCard();
		}
		else if (cardNo == 33) {
			card = new WeaponDurabilityBoostCard();
		}
		else if (cardNo == 34) {
			card = new FriendlyHealerCard();
		}
		else if (cardNo == 35) {
			card = new ShadowDrainOnSummonCard();
		}
		else if (cardNo == 36) {
			card = new BowArcherCard();
		}
		else if (cardNo == 37) {
			card = new AttackDisableAbilityCard();
		}
		else if (cardNo == 38) {
			card = new DrawOnDeathCard();
		}
		else if (cardNo == 39) {
			card = new BowBruteCard();
		}
		else if (cardNo == 40) {
			card = new HeavyTankCard();
		}
		else if (cardNo == 41) {
			card = new DeathExplosionCard();
		}
		else if (cardNo == 42) {
			card = new PowerUpAbilityCard();
		}
		else if (cardNo == 43) {
			card = new ClawBruiserCard();
		}
		else if (cardNo == 44) {
			card = new SmallStrikerCard();
		}
		else if (cardNo == 45) {
			card = new ClawMarauderCard();
		}
		else if (cardNo == 46) {
			card = new BloodPactCard();
		}
		else if (cardNo == 47) {
			card = new FangsHuntCard();
		}
		else if (cardNo == 48) {
			card = new DrawOnSummonCard();
		}
		else if (cardNo == 49) {
			card = new RegenerationCard();
		}
		else if (cardNo == 50) {
			card = new StoningCard();
		}
		else if (cardNo == 51) {
			card = new AllyAttackBonusCard();
		}
		else if (cardNo == 52) {
			card = new DefenderCard();
		}
		else if (cardNo == 53) {
			card = new EnemyPingCard();
		}
		else if (cardNo == 54) {
			card = new ScavengerCard();
		}
		else if (cardNo == 55) {
			card = new AllyRecallOnSummonCard();
		}
		else if (cardNo == 56) {
			card = new PoisonAttackCard();
		}
		else if (cardNo == 57) {
			card = new SturdyAllyCard();
		}
		else if (cardNo == 58) {
			card = new DeathRetaliationCard();
		}
		else if (cardNo == 59) {
			card = new AttackDrawCard();
		}
		else if (cardNo == 60) {
			card = new PlainPlaceholderCard();
		}
		else if (cardNo == 61) {
			card = new DelayedReleaseItemCard();
		}
		else if (cardNo == 62) {
			card = new HeroAttachmentCard();
		}
		else if (cardNo == 63) {
			card = new RallyBannerCard();
		}
		else if (cardNo == 64) {
			card = new ShatterEquipmentSpell();
		}
		else if (cardNo == 65) {
			card = new HeroVitalityAttachment();
		}
		else if (cardNo == 66) {
			card = new ProtectorAttachment();
		}
		else if (cardNo == 67) {
			// 67 is in DetachCard's second list: each copy on a card adds 10 before the side sign
			// is applied, so the AI rates removing it from a friendly card at +10 and from an
			// enemy card at -10.
			card = new AllyCurseAttachment();
		}
		else if (cardNo == 68) {
			card = new HeroBlessingAttachment();
		}
		else if (cardNo == 69) {
			card = new StrikeSpell();
		}
		else if (cardNo == 70) {
			card = new HeroDrainAttachment();
		}
		else if (cardNo == 71) {
			card = new FireballSpell();
		}
		else if (cardNo == 72) {
			// 72, like 67, adds 10 per copy in DetachCard's scoring.
			card = new FreezeAttachment();
		}
		else if (cardNo == 73) {
			// 73 is in the same DetachCard list as 67 and 72.
			card = new PoisonGasAttachment();
		}
		else if (cardNo == 74) {
			card = new ChainLightningSpell();
		}
		else if (cardNo == 75) {
			// 75 also adds 10 per copy in DetachCard's scoring.
			card = new FlameAttachment();
		}
		else if (cardNo == 76) {
			card = new CardDrawItem();
		}
		else if (cardNo == 77) {
			card = new SummonRefreshItem();
		}
		else if (cardNo == 78) {
			card = new SuperNovaSpell();
		}
		else if (cardNo == 79) {
			card = new ArcaneBarrageSpell();
		}
		else if (cardNo == 80) {
			// 80 adds 10 per copy in DetachCard's scoring as well.
			card = new WebAttachment();
		}
		else if (cardNo == 81) {
			card = new BowEnhancementAttachment();
		}
		else if (cardNo == 82) {
			// 82 is another entry of DetachCard's +10 list.
			card = new VenomAttachment();
		}
		else if (cardNo == 83) {
			// 83 is in DetachCard's +10 list too.
			card = new BurningAttachment();
		}
		else if (cardNo == 84) {
			card = new HeroBowAttachment();
		}
		else if (cardNo == 85) {
			card = new AmbushTrapItem();
		}
		else if (cardNo == 86) {
			card = new HeroStealthAttachment();
		}
		else if (cardNo == 87) {
			card = new TopCardViewItem();
		}
		else if (cardNo == 88) {
			card = new MassDrawSpell();
		}
		else if (cardNo == 89) {
			// 89 is in DetachCard's +10 list.
			card = new WebTrapItem();
		}
		else if (cardNo == 90) {
			card = new EnemyHandViewItem();
		}
		else if (cardNo == 91) {
			card = new HealingTouch();
		}
		else if (cardNo == 92) {
			// 92 is in DetachCard's first list: each copy subtracts 10 before the side sign is
			// applied, so the AI rates stripping it from an enemy card at +10 and from a friendly
			// card at -10. Example: an enemy card carrying 92 and 72 nets (-10 + 10) * -1 = 0.
			card = new AttackBoostAttachment();
		}
		else if (cardNo == 93) {
			card = new TidalWave();
		}
		else if (cardNo == 94) {
			card = new IceStorm();
		}
		else if (cardNo == 95) {
			card = new Fireball();
		}
		else if (cardNo == 96) {
			card = new Resurrection();
		}
		else if (cardNo == 97) {
			// 97 subtracts 10 per copy in DetachCard's scoring, like 92.
			card = new HolyShield();
		}
		else if (cardNo == 98) {
			card = new Plague();
		}
		else if (cardNo == 99) {
			card = new Smite();
		}
		else if (cardNo == 100) {
			// 100 is the last entry of DetachCard's +10 list.
			card = new CurseItem();
		}
		else if (cardNo == 101) {
			card = new ExhaustAndDestroy();
		}
		else if (cardNo == 102) {
			card = new EnemyHandViewer();
		}
		else if (cardNo == 103) {
			card = new DurableWeapon();
		}
		else if (cardNo == 104) {
			card = new WeaponEnchant();
		}
		else if (cardNo == 105) {
			card = new ItemToResource();
		}
		else if (cardNo == 106) {
			card = new DefensiveItem();
		}
		else if (cardNo == 107) {
			card = new CardDrawItem2();
		}
		else if (cardNo == 108) {
			card = new TwoTurnItem();
		}
		else if (cardNo == 109) {
			card = new DrainHealing();
		}
		else if (cardNo == 110) {
			card = new StealthAlly();
		}
		else if (cardNo == 111) {
			card = new Shackle();
		}
		else if (cardNo == 112) {
			card = new SwarmAlly();
		}
		else if (cardNo == 113) {
			card = new Assassinate();
		}
		else if (cardNo == 114) {
			card = new HeroAura();
		}
		else if (cardNo == 115) {
			card = new EternalWeapon();
		}
		else if (cardNo == 116) {
			card = new Purify();
		}
		else if (cardNo == 117) {
			card = new RallyItem();
		}
		else if (cardNo == 118) {
			card = new ForcedDuel();
		}
		else if (cardNo == 119) {
			card = new EmptyBoardHealer();
		}
		else if (cardNo == 120) {
			card = new BlessAllyCard();
		}
		else if (cardNo == 121) {
			card = new EnergyDischargeCard();
		}
		else if (cardNo == 122) {
			card = new ConversionCard();
		}
		else if (cardNo == 123) {
			card = new SoulReaperCard();
		}
		else if (cardNo == 124) {
			card = new SwarmAlly2();
		}
		else if (cardNo == 125) {
			card = new RecallEnemyTopCard();
		}
		else if (cardNo == 126) {
			card = new MindControlCard();
		}
		else if (cardNo == 127) {
			card = new ManaRefillCard();
		}
		else if (cardNo == 128) {
			card = new ShardOfPowerItem();
		}
		else if (cardNo == 129) {
			card = new FortifyAllyAttachment();
		}
		else if (cardNo == 130) {
			card = new RecycleGraveyardCard();
		}
		else if (cardNo == 131) {
			card = new ProtectiveBarrierItem();
		}
		else if (cardNo == 132) {
			card = new BounceToHandCard();
		}
		else if (cardNo == 133) {
			// 133 subtracts 10 per copy in DetachCard's scoring.
			card = new AllyAttachmentCard();
		}
		else if (cardNo == 134) {
			card = new StrikeEnemyCard();
		}
		else if (cardNo == 135) {
			card = new MendAndDrawCard();
		}
		else if (cardNo == 136) {
			card = new RegenerationItem();
		}
		else if (cardNo == 137) {
			card = new DrainShadowEnergyCard();
		}
		else if (cardNo == 138) {
			card = new RetrieveItemCard();
		}
		else if (cardNo == 139) {
			card = new WeakenEquipmentCard();
		}
		else if (cardNo == 140) {
			card = new DrawAndHealCard();
		}
		else if (cardNo == 141) {
			card = new BloodlustItem();
		}
		else if (cardNo == 142) {
			card = new FireballDrawSpell();
		}
		else if (cardNo == 143) {
			card = new SharedBurnSpell();
		}
		else if (cardNo == 144) {
			card = new DoubleFireballSpell();
		}
		else if (cardNo == 145) {
			card = new PlagueTotem();
		}
		else if (cardNo == 146) {
			card = new WoundedRageItem();
		}
		else if (cardNo == 147) {
			card = new ShackleAttachment();
		}
		else if (cardNo == 148) {
			card = new SunderSpell();
		}
		else if (cardNo == 149) {
			card = new ShadowSurgeSpell();
		}
		else if (cardNo == 150) {
			card = new RecycleSpell();
		}
		else if (cardNo == 151) {
			card = new RainDelayItem();
		}
		else if (cardNo == 152) {
			card = new ItemHijackSpell();
		}
		else if (cardNo == 153) {
			card = new DeathTrapSpell();
		}
		else if (cardNo == 154) {
			// 154 is the last entry of DetachCard's -10 list.
			card = new BondingAttachment();
		}
		else if (cardNo == 155) {
			card = new DrawEngineItem();
		}
		else if (cardNo == 156) {
			card = new TwinBlessingSpell();
		}
		else if (cardNo == 157) {
			card = new MassDrawSpell2();
		}
		else if (cardNo == 158) {
			card = new ResurrectArmorSpell();
		}
		else if (cardNo == 159) {
			card = new ItemBanishSpell();
		}
		else if (cardNo == 160) {
			card = new HeavyPurgeSpell();
		}
		else if (cardNo == 161) {
			card = new ThornedBulwarkArmor();
		}
		else if (cardNo == 162) {
			card = new PlainShieldArmor();
		}
		else if (cardNo == 163) {
			card = new SturdyShieldArmor();
		}
		else if (cardNo == 164) {
			card = new IronBulwarkArmor();
		}
		else if (cardNo == 165) {
			card = new WarbannerArmor();
		}
		else if (cardNo == 166) {
			card = new FrailGuardArmor();
		}
		else if (cardNo == 167) {
			card = new WoodenBuckler();
		}
		else if (cardNo == 168) {
			card = new ReinforcedPlateArmor();
		}
		else if (cardNo == 169) {
			card = new GraveRetrieverArmor();
		}
		else if (cardNo == 170) {
			card = new BlazingAegisArmor();
		}
		else if (cardNo == 171) {
			card = new AmbushPlateArmor();
		}
		else if (cardNo == 172) {
			card = new LightBuckler();
		}
		else if (cardNo == 173) {
			card = new HealingBrooch();
		}
		else if (cardNo == 174) {
			card = new ArmorerShield();
		}
		else if (cardNo == 175) {
			card = new ProtectorShield();
		}
		else if (cardNo == 176) {
			card = new TowerShield();
		}
		else if (cardNo == 177) {
			card = new ScoutedShield();
		}
		else if (cardNo == 178) {
			card = new OakenBreastplate();
		}
		else if (cardNo == 179) {
			card = new GrowingBastion();
		}
		else if (cardNo == 180) {
			card = new RoundShield();
		}
		else if (cardNo == 181) {
			card = new SplinterAxe();
		}
		else if (cardNo == 182) {
			card = new StealEnemyCardWeapon();
		}
		else if (cardNo == 183) {
			card = new GrowingWeapon();
		}
		else if (cardNo == 184) {
			card = new ResourceRampWeapon();
		}
		else if (cardNo == 185) {
			card = new HealingBowWeapon();
		}
		else if (cardNo == 186) {
			card = new SelfDefenseBow();
		}
		else if (cardNo == 187) {
			card = new WeaponToAllyBow();
		}
		else if (cardNo == 188) {
			card = new CastSelfDamageWeapon();
		}
		else if (cardNo == 189) {
			card = new IgniteAllyWeapon();
		}
		else if (cardNo == 190) {
			card = new FreezeSummonedWeapon();
		}
		else if (cardNo == 191) {
			card = new TauntingWeapon();
		}
		else if (cardNo == 192) {
			card = new ShadowEnergyWeapon();
		}
		else if (cardNo == 193) {
			card = new DrawCardWeapon();
		}
		else if (cardNo == 194) {
			card = new PlainWeaponFive();
		}
		else if (cardNo == 195) {
			card = new ReviveAllyWeapon();
		}
		else if (cardNo == 196) {
			card = new GuardWeapon();
		}
		else if (cardNo == 197) {
			card = new VanillaWeaponFour();
		}
		else if (cardNo == 198) {
			card = new WeakeningWeapon();
		}
		else if (cardNo == 199) {
			card = new RealAttackWeapon();
		}
		else if (cardNo == 200) {
			// 200 is the highest number with its own class; the branches are tested in order, so
			// it is reached only after 199 failed comparisons.
			card = new VanillaWeaponFive();
		}
		else {
			// Any number not matched above, such as 0, a negative number or 201 and up, gets the
			// base SpecificCard, so an unknown number yields a card with default behavior rather
			// than null.
			card = new SpecificCard();
		}

		// Never null here, because every branch, including the fallback, assigns card.
		return card;
	}

}
