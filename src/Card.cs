/*
 * Weapon card behaviours, each a SpecificCard subclass that sets the stats of its parent
 * WarriorCard in Init and overrides the hooks the game raises: attack damage, special cases,
 * summoning, casting and ability use. The hooks read and change game state through the static
 * GameModel. Several of them switch the current side with SetCurSide so that side-relative queries
 * such as GetHero, HandCount or EnemyDeckCount refer to the intended player, and then put the
 * previous side back. Many of these weapons score themselves for the AI with
 * AI_ActionScoreHeroItem, which rejects casting while an item of the same card type is already
 * equipped.
 */
using UnityEngine;
using System.Collections.Generic;
using static Gameplay;

public class StealEnemyCardWeapon : SpecificCard
{
	public StealEnemyCardWeapon () { }
	
	public override void Init()
	{
		parent.cardType = CardTypeEnum.Weapon;
		parent.castCost = 5;
		parent.attack = 2;
		parent.durability = 3;
	}
	
	public override float AI_ActionScore()
	{
		return AI_ActionScoreHeroItem ();
	}		 
	
	/// <summary>
	/// Acts only when the hero holding this weapon is the attacker. The steal runs twice, first for
	/// side 0 and then for side 1, so each player takes the last card of the opposing deck into
	/// their own hand. If the opposing deck is empty, that side's enemy hero takes 1 damage
	/// instead.
	/// </summary>
	public override void OnAttackDamage(WarriorCard attacker, WarriorCard target)
	{
		if (GameModel.GetHero(parent) != attacker) {
			return ;	
		}
		
		{
			// The caller's side is saved here and written back at the end, so the two passes below
			// do not change whose turn the rest of the game sees.
			int side = GameModel.CurSide();
			GameModel.SetCurSide(0);
			
			bool cont = true;
			
			// The empty-deck check below still runs when the hand is full, so the 1 damage can
			// land even when no card could be taken.
			if (GameModel.HandCount() == GameModel.MaxHandSize()) { cont = false; }
			if (GameModel.EnemyDeckCount() == 0) { 
				// doingAttackAnimation is false only for this Damage call and is set to true
				// afterwards.
				GameModel.doingAttackAnimation = false;
				GameModel.GetEnemyHero().Damage(1); 
				GameModel.doingAttackAnimation = true;
				cont = false; 
			}
			
			if (cont)
			{
				// The card at the last index is taken. With 12 cards in the enemy deck, index 11
				// is moved.
				int index = GameModel.EnemyDeckCount()-1;
				
				WarriorCard card = GameModel.GetEnemyDeck(index);
				GameModel.RemoveDeck(card);
				// Flips 0 to 1 or 1 to 0, so the card now belongs to the stealing side.
				card.ownerSide = 1-card.ownerSide;
				GameModel.AddHand(card);
				
				if (card.gameObject != null)
				{
					// The rotation is applied only when the new owner is side 1 and
					// GameManager.mp.IsObserving is false.
					if (card.ownerSide == 1 && !GameManager.mp.IsObserving)
					{
						sTween.rotateBy(card.gameObject, 0.5f, 0f, 0f, 0f, -0.5f);
					}
					// Raises the moved card's object by 2 units on y.
					Vector3 pos = card.gameObject.transform.position;
					pos.y += 2f;
					card.gameObject.transform.position = pos;
				}
			}
			
			// The second pass repeats the same steps with side 1 as the current side.
			GameModel.SetCurSide(1);
			
			cont = true;
			
			if (GameModel.HandCount() == GameModel.MaxHandSize()) { cont = false; }
			if (GameModel.EnemyDeckCount() == 0) { 
				GameModel.doingAttackAnimation = false;
				GameModel.GetEnemyHero().Damage(1);
				GameModel.doingAttackAnimation = true;
				cont = false; 
			}
			
			if (cont)
			{
				int index = GameModel.EnemyDeckCount()-1;
				
				WarriorCard card = GameModel.GetEnemyDeck(index);
				GameModel.RemoveDeck(card);
				card.ownerSide = 1-card.ownerSide;
				GameModel.AddHand(card);
				
				if (card.gameObject != null)
				{
					if (card.ownerSide == 1 && !GameManager.mp.IsObserving)
					{
						sTween.rotateBy(card.gameObject, 0.5f, 0f, 0f, 0f, -0.5f);
					}
					Vector3 pos = card.gameObject.transform.position;
					pos.y += 2f;
					card.gameObject.transform.position = pos;
				}
			}
			
			GameModel.SetCurSide(side);
		}
	}
}

public class GrowingWeapon : SpecificCard
{
	public GrowingWeapon () { }
	
	public override void Init()
	{
		parent.cardType = CardTypeEnum.Weapon;
		parent.castCost = 5;
		parent.attack = 1;
		parent.durability = 4;
	}
	
	public override float AI_ActionScore()
	{
		return AI_ActionScoreHeroItem ();
	}		 
	
	/// <summary>
	/// Each attack by the holding hero adds one to baseAttack, and UpdateAttack then recomputes the
	/// attack value. The gain stacks, so after three attacks baseAttack is three higher than
	/// before.
	/// </summary>
	public override void OnAttackDamage(WarriorCard attacker, WarriorCard target)
	{
		if (GameModel.GetHero(parent) != attacker) {
			return ;	
		}
		
		parent.baseAttack++;
		parent.UpdateAttack();
	}
}

public class ResourceRampWeapon : SpecificCard
{
	public ResourceRampWeapon () { }
	
	public override void Init()
	{
		parent.cardType = CardTypeEnum.Weapon;
		parent.castCost = 4;
		parent.attack = 1;
		parent.durability = 4;
	}
	
	public override float AI_ActionScore()
	{
		return AI_ActionScoreHeroItem ();
	}		 
	
	/// <summary>
	/// Turns at most two resource cards whose cardNumber is not 0 into card 0 for this weapon's
	/// owner, and skips resources that are already 0. With resource numbers [0, 7, 3, 5], the 7 and
	/// the 3 become 0 and the 5 is left as it is.
	/// </summary>
	public override void OnSpecialCase()
	{
		int cardCount = 0;
		
		for (int i=0;i<GameModel.ResourcesCount();i++)
		{
			WarriorCard card = GameModel.GetResource(i);
			
			if (card.cardNumber == 0) { continue; }
			
			
			card.SetCard(0, parent.ownerSide);
			cardCount++;
			
			if (cardCount == 2) {
				return ;	
			}
		}
	}
}

public class HealingBowWeapon : SpecificCard
{
	public HealingBowWeapon () { }
	
	public override void Init()
	{
		parent.cardType = CardTypeEnum.Weapon;
		parent.castCost = 5;
		parent.attack = 2;
		parent.durability = 4;
		parent.attackType = AttackTypeEnum.Bow;
	}
	
	public override float AI_ActionScore()
	{
		return AI_ActionScoreHeroItem ();
	}		 
	
	/// <summary>
	/// Switches to the weapon owner's side so that GetHero returns that player's hero. It then
	/// heals 3 by passing negative damage, and restores the side.
	/// </summary>
	public override void OnSpecialCase()
	{
		int curSide = GameModel.CurSide();
		GameModel.SetCurSide(parent.ownerSide);
		GameModel.GetHero().Damage(-3, 0.5f);
		GameModel.SetCurSide(curSide);
	}
}

public class SelfDefenseBow : SpecificCard
{
	public SelfDefenseBow () { }
	
	public override void Init()
	{
		parent.cardType = CardTypeEnum.Weapon;
		parent.castCost = 5;
		parent.attack = 1;
		parent.durability = 5;
		parent.attackType = AttackTypeEnum.Bow;
	}
	
	public override float AI_ActionScore()
	{
		return AI_ActionScoreHeroItem ();
	}		 
	
	/// <summary>
	/// Adds 1 only when the card being checked is this weapon itself; for every other card it adds
	/// 0.
	/// </summary>
	public override int GetDefendDamageIncrease(WarriorCard check, int dmg)
	{
		if (check != parent) {
			return 0;
		}
		
		return 1;
	}
}

public class WeaponToAllyBow : SpecificCard
{
	public WeaponToAllyBow () { }
	
	public override void Init()
	{
		parent.cardType = CardTypeEnum.Weapon;
		parent.castCost = 4;
		parent.attack = 1;
		parent.durability = 4;
		parent.attackType = AttackTypeEnum.Bow;
	}
	
	public override float AI_ActionScore()
	{
		return AI_ActionScoreHeroItem ();
	}		 
	
	/// <summary>
	/// The ability costs 4 only while this card is still a weapon. After it becomes an ally the
	/// cost is 0, and CanUseAbility returns false.
	/// </summary>
	public override int AbilityCost()
	{
		if (parent.cardType != CardTypeEnum.Weapon) {
			return 0;
		}
		
		return 4;
	}
	
	public override bool CanUseAbility()
	{
		if (parent.cardType != CardTypeEnum.Weapon) {
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Converts the weapon into a 3/5 sword ally in place. It leaves the items, drops its attached
	/// cards and joins the allies exhausted with summonedAlready set. UpdateAttack runs last, after
	/// baseAttack and attack are both set to 3.
	/// </summary>
	public override void OnUseAbility(WarriorCard card)
	{
		parent.cardType = CardTypeEnum.Ally;	
		
		parent.attackType = AttackTypeEnum.Sword;
		
		GameModel.RemoveItem(parent);
		parent.RemoveAttachCards();
		
		parent.baseAttack = 3;
		parent.attack = 3;
		
		parent.maxHealth = 5;
		parent.SetHealth(5);
		parent.SetExhausted(true);
		parent.summonedAlready = true;
		GameModel.AddAlly(parent);
		
		parent.UpdateAttack();
	}
}

public class CastSelfDamageWeapon : SpecificCard
{
	public CastSelfDamageWeapon () { }
	
	public override void Init()
	{
		parent.castCost = 3;
		parent.attack = 2;
		parent.durability = 2;
		parent.cardType = CardTypeEnum.Weapon;
	}
	
	/// <summary>
	/// Lowers curHealth on the current side's hero by one directly, without going through Damage.
	/// </summary>
	public override void OnCast()
	{
		GameModel.GetHero().curHealth--;
	}
}

public class IgniteAllyWeapon : SpecificCard
{
	public IgniteAllyWeapon () { }
	
	public override void Init()
	{
		parent.cardType = CardTypeEnum.Weapon;
		parent.castCost = 5;
		parent.attack = 1;
		parent.durability = 4;
	}
	
	public override float AI_ActionScore()
	{
		return AI_ActionScoreHeroItem ();
	}		 
	
	public override int AbilityCost()
	{
		return 1;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	
	public override List<WarriorCard> GetAbilityTargets()
	{
		return GetTargets_EnemyAllies();
	}
	
	public override bool CanUseAbility()
	{
		if (GetAbilityTargets().Count > 0) {
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// The card argument is not used. The target is targets[0], which SetTarget fills, and the list
	/// holds one entry because NumberOfAbilityTargets is 1.
	/// </summary>
	public override void OnUseAbility(WarriorCard card)
	{
		targets[0].SetOnFire();
	}
	
	public override WarriorCard AI_PickBestTarget()
	{
		// Ranks the enemy allies by how valuable they are to hit for 1 damage.
		return BestTargetForDamage(GetAbilityTargets(), 1);
	}
}

public class FreezeSummonedWeapon : SpecificCard
{
	public FreezeSummonedWeapon () { }
	
	public override void Init()
	{
		parent.cardType = CardTypeEnum.Weapon;
		parent.castCost = 5;
		parent.attack = 1;
		parent.durability = 4;
	}
	
	public override float AI_ActionScore()
	{
		return AI_ActionScoreHeroItem ();
	}		 
	
	/// <summary>
	/// Freezes for 2 any card that is an Ally and has summonedAlready false; other cards pass
	/// through unchanged.
	/// </summary>
	public override void OnSummoned(WarriorCard card)
	{
		if (card.cardType == CardTypeEnum.Ally && !card.summonedAlready)
		{
			card.Freeze (2);
		}
	}
}

public class TauntingWeapon : SpecificCard
{
	public TauntingWeapon () { }
	
	public override void Init()
	{
		parent.castCost = 3;
		parent.attack = 1;
		parent.durability = 5;
		parent.cardType = CardTypeEnum.Weapon;
	}
	
	/// <summary>
	/// Blocks attacks on this weapon owner's own hero and allows every other target.
	/// </summary>
	public override bool CanAttack(WarriorCard check)
	{
		if ((check.cardType == CardTypeEnum.Hero) && 
			(check.ownerSide == parent.ownerSide)) {
			return false;
		}
		
		return true;
	}
}

public class ShadowEnergyWeapon : SpecificCard
{
	public ShadowEnergyWeapon () { }
	
	public override void Init()
	{
		parent.castCost = 3;
		parent.attack = 2;
		parent.durability = 2;
	}
	
	public override void OnCast()
	{
		// Spends one shadowEnergy from the current side's hero when the card is cast.
		GameModel.GetHero().shadowEnergy--;
	}
}

public class DrawCardWeapon : SpecificCard
{
	public DrawCardWeapon () {}
	
	public override void Init()
	{
		parent.cardType = CardTypeEnum.Weapon;
		parent.castCost = 4;
		parent.attack = 1;
		parent.durability = 4;
	}
	
	/// <summary>
	/// Once this card is equipped, the AI rates using its draw ability: 100 with fewer than 6 cards
	/// in hand and more than 10 in the deck, otherwise -100. A hand of 5 with a deck of 11 gives
	/// 100, and a deck of exactly 10 gives -100. While the card is not equipped, the usual equip
	/// score applies.
	/// </summary>
	public override float AI_ActionScore()
	{
		if (GameModel.ItemsContains(parent))
		{
			if (GameModel.HandCount() < 6 && GameModel.DeckCount() > 10) {
				return 100f;
			}
			else {
				return -100f;
			}
		}
		
		return AI_ActionScoreHeroItem ();
	}		 
	
	public override int AbilityCost()
	{
		return 1;
	}	
	
	public override bool CanUseAbility()
	{
		// Drawing needs at least one deck card and a free hand slot.
		if (GameModel.DeckCount() > 0 && GameModel.HandCount() < GameModel.MaxHandSize()) {
			return true;
		}
		
		return false;
	}
	
	public override void OnUseAbility(WarriorCard card)
	{
		// Draws for the weapon's owner, whatever side is current.
		GameModel.Draw(parent.ownerSide);
	}
}

public class PlainWeaponFive : SpecificCard
{
	public PlainWeaponFive () { }
	
	public override void Init()
	{
		parent.castCost = 5;
		parent.attack = 2;
		parent.durability = 2;
		parent.cardType = CardTypeEnum.Weapon;
	}
}

public class ReviveAllyWeapon : SpecificCard
{
	public ReviveAllyWeapon () { }
	
	public override void Init()
	{
		parent.castCost = 6;
		parent.attack = 1;
		parent.durability = 4;
		parent.cardType = CardTypeEnum.Weapon;
	}
	
	/// <summary>
	/// Revives the most recently added Ally in side 0's graveyard, scanning from the last index
	/// backwards. Only the first Ally found is revived; it loses 1 curHealth, joins the allies and
	/// leaves the graveyard. With a graveyard of [AllyA, Spell, AllyB, Spell], AllyB is revived.
	/// Both exit paths restore the caller's side.
	/// </summary>
	public override void OnSpecialCase()
	{
		int side = GameModel.CurSide();
		GameModel.SetCurSide(0);
		
		bool cont = true;
		
		if (GameModel.GraveyardCount() == 0) { cont = false; }
		
		if (cont)
		{
			for (int i=GameModel.GraveyardCount()-1;i>=0;i--)
			{
				WarriorCard card = GameModel.GetGraveyard(i);
				
				if (card.cardType != CardTypeEnum.Ally) {
					continue ;	
				}
				
				card.curHealth--;
				
				GameModel.AddAlly(card);
				GameModel.RemoveGraveyard(card);
				
				GameModel.SetCurSide(side);
				return ;
			}
		}
		
		GameModel.SetCurSide(side);
	}
}

public class GuardWeapon : SpecificCard
{
	public GuardWeapon () { }
	
	public override void Init()
	{
		parent.castCost = 3;
		parent.attack = 1;
		parent.durability = 2;
		parent.cardType = CardTypeEnum.Weapon;
	}
	
	/// <summary>
	/// Adds 1 for every card except this weapon itself.
	/// </summary>
	public override int GetDefendDamageIncrease(WarriorCard check, int dmg)
	{
		if (parent == check) {
			return 0;
		}
		
		return 1;
	}
}

public class VanillaWeaponFour : SpecificCard
{
	public VanillaWeaponFour () { }
	
	public override void Init()
	{
		parent.castCost = 4;
		parent.attack = 1;
		parent.durability = 4;
		parent.cardType = CardTypeEnum.Weapon;
	}
}

public class WeakeningWeapon : SpecificCard
{
	public WeakeningWeapon () { }
	
	public override void Init()
	{
		parent.castCost = 5;
		parent.attack = 2;
		parent.durability = 4;
		parent.cardType = CardTypeEnum.Weapon;
	}
	
	/// <summary>
	/// Acts only when the attacker's weapon is this card and the target is an Ally. In that case
	/// the target's baseAttack is capped at 1, so 4 becomes 1 while 0 or 1 stays unchanged.
	/// </summary>
	public override void OnAttackDamage(WarriorCard attacker, WarriorCard target)
	{
		if (GameModel.GetWeapon(attacker) != parent) {
			return ; 
		}
		
		if (target.cardType != CardTypeEnum.Ally) {
			return ; 
		}
		
		if (target.baseAttack > 1) {
			target.baseAttack = 1;
		}
		
		target.UpdateAttack();
	}
}

public class RealAttackWeapon : SpecificCard
{
	public int realAttack;
	
	public RealAttackWeapon () { }
	
	public override void Init()
	{
		parent.castCost = 6;
		parent.attack = 2;
		parent.durability = 4;
		parent.cardType = CardTypeEnum.Weapon;
		
		realAttack = 2;
	}
}

public class VanillaWeaponFive : SpecificCard
{
	public VanillaWeaponFive () { }
	
	public override void Init()
	{
		parent.castCost = 5;
		parent.attack = 1;
		parent.durability = 4;
		parent.cardType = CardTypeEnum.Weapon;
	}
}
