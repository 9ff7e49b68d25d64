/*
 * Armour cards numbered 171 to 180 and the weapon 181: each Init sets the card type, cost, defense
 * and durability, and some cards add an ability or a turn hook. The effects cover a trap armour
 * that destroys attackers on the turn after its ability, healing and protector abilities, a bonus
 * to a weapon on death, and a bastion whose defense grows each turn until it clears the enemy
 * board.
 */
using UnityEngine;
using System.Collections.Generic;

//171
public class AmbushPlateArmor : SpecificCard
{
    /// <summary>
    /// The turnCounter value when the ability was last used; the trap is armed only on the
    /// following turn.
    /// </summary>
    private int turnNum;
    
	public AmbushPlateArmor()
	{
	}

    public override void Init()
    {
        parent.cardType = CardTypeEnum.Armor;
        parent.castCost = 3;
        parent.defense = 1;
        parent.durability = 4;
    }

    public override int AbilityCost()
    {
        return 0;
    }

    public override void OnCast()
    {
        base.OnCast();    
    }

    public override void OnUseAbility(WarriorCard card)
    {
        base.OnUseAbility(card);
        // The free ability costs 2 durability and arms the trap.
        parent.durability -= 2;
        turnNum = GameModel.turnCounter;
    }

    public override void OnAttackDamage(WarriorCard attacker, WarriorCard target)
    {
        base.OnAttackDamage(attacker, target);

        // Destroys an Ally attacker when the counter is exactly one past the ability use, e.g.
        // used on turn 6, it fires during turn 7.
        if (turnNum == GameModel.turnCounter-1)
        {
            if (attacker.cardType == CardTypeEnum.Ally)
            {
                attacker.DestroyCard();
            }
        }
    }
}

//172
public class LightBuckler : SpecificCard
{
	public LightBuckler()
	{
	}

    public override void Init()
    {
        parent.cardType = CardTypeEnum.Armor;
        parent.castCost = 3;
        parent.defense = 2;
        parent.durability = 2;
    }
}

//173
public class HealingBrooch : SpecificCard
{
	public HealingBrooch()
	{
	}
    
    public override void Init()
    {
        parent.cardType = CardTypeEnum.Armor;
        parent.castCost = 3;
        parent.defense = 2;
        parent.durability = 2;
    }

    public override int AbilityCost()
    {
        return 0;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override List<WarriorCard> GetTargets()
    {
        return GetTargets_FriendlyAllies();
    }

    public override void OnUseAbility(WarriorCard card)
    {
        // The free ability heals the first chosen friendly ally by 1.
        targets[0].Heal(1);
    }

    public override bool CanUseAbility()
    {
        return targets.Count > 0;
    }
}

//174
public class ArmorerShield : SpecificCard
{
	public ArmorerShield()
	{
	}

    public override void Init()
    {
        parent.cardType = CardTypeEnum.Armor;
        parent.castCost = 3;
        parent.defense = 2;
        parent.durability = 2;
    }

    public override void OnKilled(WarriorCard killer)
    {
        // On death the first weapon among the owner's items gains 1 durability; the loop stops
        // there.
        for (int i = 0; i < GameModel.ItemsCount(); i++)
        {
            WarriorCard foundMe = GameModel.GetItems(i);

            if (foundMe.cardType == CardTypeEnum.Weapon)
            {
                foundMe.durability++;
                break;
            }
        }
    }
}

//175
public class ProtectorShield : SpecificCard
{
	public ProtectorShield()
	{
	}

    public override void Init()
    {
        parent.cardType = CardTypeEnum.Armor;
        parent.castCost = 6;
        parent.defense = 4;
        parent.durability = 2;
    }
    
    public override bool CanUseAbility()
    {
        if (GameModel.DeckCount() > 0 && GameModel.HandCount() < GameModel.MaxHandSize())
        {
            return true;
        }

        return false;
    }

    public override void OnUseAbility(WarriorCard card)
    {
        // The ability adds the caster's hero to the protector list, under the deck and hand checks
        // in CanUseAbility.
        GameModel.AddProtector(GameModel.GetHero());
    }
}

//176
public class TowerShield : SpecificCard
{
	public TowerShield()
	{
	}

    public override void Init()
    {
        parent.cardType = CardTypeEnum.Armor;
        parent.castCost = 5;
        parent.defense = 2;
        parent.durability = 3;
    }
}

//177
public class ScoutedShield : SpecificCard
{
	public ScoutedShield()
	{
	}

    public override void Init()
    {
        parent.cardType = CardTypeEnum.Armor;
        parent.castCost = 5;
        parent.defense = 3;
        parent.durability = 2;
    }

    public override void OnSpecialCase()
    {
        // The special-case hook draws one card for the current side.
        GameModel.Draw(GameModel.CurSide());
    }
}

//178
public class OakenBreastplate : SpecificCard
{
	public OakenBreastplate()
	{
	}

    public override void Init()
    {
        parent.cardType = CardTypeEnum.Armor;
        parent.castCost = 6;
        parent.defense = 2;
        parent.durability = 4;
    }
}

//179
public class GrowingBastion : SpecificCard
{
	public GrowingBastion()
	{
	}

    public override void Init()
    {
        parent.cardType = CardTypeEnum.Armor;
        parent.castCost = 6;
        parent.defense = 1;
        parent.durability = 6;
    }

    public override void OnTurnStart()
    {
        // Defense starts at 1 and rises by 1 at each turn start, reaching 5 after four turn
        // starts.
        parent.defense++;
    }

    public override void OnTurnEnd()
    {
        // At exactly 5 defense, every enemy ally is destroyed and then the bastion itself.
        if (parent.defense == 5)
        {
            // Walks from the highest index down, so the indices still to visit stay valid if
            // destroying a card shrinks the list.
            for (int i = GameModel.EnemyAlliesCount() - 1; i >= 0; i--)
            {
                GameModel.GetEnemyAlly(i).DestroyCard();
            }

            parent.DestroyCard();
        }
    }
}

//180
public class RoundShield : SpecificCard
{
	public RoundShield()
	{
	}

    public override void Init()
    {
        parent.cardType = CardTypeEnum.Armor;
        parent.castCost = 6;
        parent.defense = 1;
        parent.durability = 5;
    }
}

//181 - Weapon
public class SplinterAxe : SpecificCard
{
	public SplinterAxe()
	{
	}
    
    public override void Init()
    {
        parent.cardType = CardTypeEnum.Weapon;
        parent.castCost = 5;
        // A weapon with 0 attack and 4 durability, scored for the AI as a hero item.
        parent.attack = 0;
        parent.durability = 4;
    }

    public override float AI_ActionScore()
    {
        return AI_ActionScoreHeroItem();
    }
}
