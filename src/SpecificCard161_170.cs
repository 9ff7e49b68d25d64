/*
 * Armour cards numbered 161 to 170: each Init marks the card as Armor and sets its cost,
 * durability and defense, and most score themselves for the AI through AI_ActionScoreHeroItem.
 * Several add effects through the same hooks: upkeep at turn start, a banner that buffs allies
 * while alive and undoes it on death, an ability that takes a card from the enemy graveyard, and a
 * cast that burns a resource on both sides.
 */
using UnityEngine;

//161
public class ThornedBulwarkArmor : SpecificCard
{
	public ThornedBulwarkArmor()
	{
	}

    public override void Init()
    {
        parent.cardType = CardTypeEnum.Armor;
        parent.castCost = 6;
        parent.durability = 5;
        parent.defense = 3;
    }

    public override float AI_ActionScore()
    {
        return AI_ActionScoreHeroItem();
    }

    public override void OnTurnStart()
    {
        // Every turn start costs the hero 1 health and strips all cards attached to the hero.
        GameModel.GetHero().Damage(1, 0.1f);
        GameModel.GetHero().RemoveAttachCards();
    }
}

//162
public class PlainShieldArmor : SpecificCard
{
	public PlainShieldArmor()
	{
	}

    public override void Init()
    {
        parent.cardType = CardTypeEnum.Armor;
        parent.castCost = 6;
        parent.durability = 4;
        parent.defense = 2;
    }

    public override float AI_ActionScore()
    {
        return AI_ActionScoreHeroItem();
    }
}

//163
public class SturdyShieldArmor : SpecificCard
{
	public SturdyShieldArmor()
	{
    }

    public override void Init()
    {
        parent.cardType = CardTypeEnum.Armor;
        parent.castCost = 6;
        parent.durability = 4;
        parent.defense = 2;
    }

    public override float AI_ActionScore()
    {
        return AI_ActionScoreHeroItem();
    }
}

//164
public class IronBulwarkArmor : SpecificCard
{
	public IronBulwarkArmor()
	{
	}

    public override void Init()
    {
        parent.cardType = CardTypeEnum.Armor;
        parent.castCost = 6;
        parent.durability = 6;
        parent.defense = 6;
    }

    public override float AI_ActionScore()
    {
        return AI_ActionScoreHeroItem();
    }
}

//165
public class WarbannerArmor : SpecificCard
{
    /// <summary>
    /// Set on death so GetAttackValueChange stops granting +2 while OnKilled recomputes each ally.
    /// </summary>
    bool killed = false;
    
	public WarbannerArmor()
	{
	}

    public override void Init()
    {
        parent.cardType = CardTypeEnum.Armor;
        parent.castCost = 7;
        parent.durability = 5;
        parent.defense = 2;
    }

    public override float AI_ActionScore()
    {
        return AI_ActionScoreHeroItem();
    }

    public override void OnCast()
    {
        killed = false;
        GameModel.AddItem(parent);

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            WarriorCard ally = GameModel.GetAlly(i);
            ally.UpdateAttack();
            // Max health goes up by 1 and the negative damage heals by 1, so a 3 of 3 ally becomes
            // 4 of 4.
            ally.maxHealth++;
            ally.Damage(-1, 0.1f);
        }
    }

    public override void OnSummoned(WarriorCard card)
    {
        // Allies summoned later on the owner's side get the same +1 health and recompute for the
        // +2 attack.
        if (card.ownerSide == parent.ownerSide && card.cardType == CardTypeEnum.Ally)
        {
            card.UpdateAttack();
            card.maxHealth++;
            card.Damage(-1, 0.1f);
        }
    }

    public override void OnKilled(WarriorCard killer)
    {
        killed = true;
        
        // Uses the side-taking overloads, so the owner's allies are reached whatever the current
        // side is.
        for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++)
        {
            WarriorCard ally = GameModel.GetAlly(parent.ownerSide, i);
            ally.UpdateAttack();
            int dmg = 1;

            // These card numbers take 2 and 3 damage instead of 1.
            if (ally.cardNumber == 43)
            {
                dmg = 2;
            }
            else if (ally.cardNumber == 36)
            {
                dmg = 3;
            }

            // Damage comes before the max health drop: a 4 of 4 ally takes 1 to 3 of 4, then max
            // falls to 3.
            ally.Damage(dmg, 0.1f);
            ally.maxHealth--;
        }
    }

    public override int GetAttackValueChange(WarriorCard card)
    {
        if (killed)
        {
            return 0;
        }

        if (card.ownerSide != parent.ownerSide)
        {
            return 0;
        }

        if (card.cardType == CardTypeEnum.Ally)
        {
            return 2;
        }

        return 0;
    }
}

//166
public class FrailGuardArmor : SpecificCard
{
	public FrailGuardArmor()
	{
	}

    public override void Init()
    {
        parent.cardType = CardTypeEnum.Armor;
        parent.castCost = 5;
        parent.durability = 1;
        parent.defense = 1;
    }

    public override float AI_ActionScore()
    {
        return AI_ActionScoreHeroItem();
    }
}

//167
public class WoodenBuckler : SpecificCard
{
	public WoodenBuckler()
	{
	}

    public override void Init()
    {
        parent.cardType = CardTypeEnum.Armor;
        parent.castCost = 4;
        parent.durability = 4;
        parent.defense = 1;
    }

    public override float AI_ActionScore()
    {
        return AI_ActionScoreHeroItem();
    }
}

//168
public class ReinforcedPlateArmor : SpecificCard
{
	public ReinforcedPlateArmor()
	{
	}

    public override void Init()
    {
        parent.cardType = CardTypeEnum.Armor;
        parent.castCost = 6;
        parent.durability = 4;
        parent.defense = 2;
    }

    public override float AI_ActionScore()
    {
        return AI_ActionScoreHeroItem();
    }
}

//169
public class GraveRetrieverArmor : SpecificCard
{
	public GraveRetrieverArmor()
	{
	}

    public override void Init()
    {
        parent.cardType = CardTypeEnum.Armor;
        parent.castCost = 5;
        parent.durability = 3;
        parent.defense = 1;
    }

    public override float AI_ActionScore()
    {
        // Scored as a hero item while in hand; elsewhere a fixed 50 favours using the ability.
        if (GameModel.HandContains(parent))
        {
            return AI_ActionScoreHeroItem();
        }
        
        return 50;
    }

    public override int AbilityCost()
    {
        return 3;
    }

    public override bool CanUseAbility()
    {
        // Needs a card in the enemy graveyard and room in the caster's hand.
        if (GameModel.EnemyGraveyardCount() > 0 && GameModel.HandCount() < GameModel.MaxHandSize())
        {
            return true;
        }

        return false;
    }

    public override void OnUseAbility(WarriorCard card)
    {
        int val = 0;

        // Index is (613 + id) modulo the graveyard size, using GameManager.mid when nonzero and
        // qid otherwise; with 5 cards and mid 2, 615 % 5 gives 0. The same id and size always pick
        // the same card.
        if (GameManager.mid != 0)
        {
            val = (613 + GameManager.mid) % GameModel.EnemyGraveyardCount();
        }
        else
        {
            val = (613 + GameManager.qid) % GameModel.EnemyGraveyardCount();
        }
        
        WarriorCard checkMe = GameModel.GetEnemyGraveyard(val);
        GameModel.RemoveGraveyard(checkMe);
        // Ownership is set to the current side before the card joins the hand.
        checkMe.ownerSide = GameModel.CurSide();
        GameModel.AddHand(checkMe);
        UpdateHand();
    }
}

//170
public class BlazingAegisArmor : SpecificCard
{
    bool inPlay = false;
    
	public BlazingAegisArmor()
	{
	}

    public override void Init()
    {
        parent.cardType = CardTypeEnum.Armor;
        parent.castCost = 4;
        parent.durability = 3;
        parent.defense = 1;
    }

    public override float AI_ActionScore()
    {
        return AI_ActionScoreHeroItem();
    }

    public override void OnCast()
    {
        // Guards against the cast effect running twice for the same card.
        if (inPlay)
        {
            return;
        }

        base.OnCast();
        inPlay = true;
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);

        // Each side that has a resource loses its first one, enemy first, then the owner draws one
        // card.
        if (GameModel.EnemyResourcesCount() > 0)
        {
            DoEffect("sfx/Fireball", GameModel.GetEnemyResource(0), 3);
            GameModel.GetEnemyResource(0).Damage(99, 3);
        }

        if (GameModel.ResourcesCount() > 0)
        {
            DoEffect("sfx/Fireball", GameModel.GetResource(0), 3);
            GameModel.GetResource(0).Damage(99, 3);
        }

        GameModel.Draw(parent.ownerSide);
    }
}
