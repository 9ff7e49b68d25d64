/*
 * Card behaviours numbered 141 to 150 each override SpecificCard hooks: Init sets the cost and
 * flags, CanCast and GetTargets decide whether and on what the card can be played, and OnCast
 * applies the effect through the inherited targets list, which it reads by index and so needs
 * filled first. Cards that stay in play react later through turn, summon, control and death hooks.
 * Attack bonuses are never written to a card directly: GetAttackValueChange returns the bonus, and
 * the item calls UpdateAttack on the affected cards so they recompute their attack. AI_ActionScore
 * gives a heuristic value, with -100 for plays that have no use.
 */
using UnityEngine;
using System.Collections.Generic;

//141
public class BloodlustItem : SpecificCard
{
    /// <summary>
    /// Set when the item dies so that GetAttackValueChange returns 0 while OnKilled recomputes the
    /// allies' attack; OnCast clears it again.
    /// </summary>
    bool killed = false;
    
	public BloodlustItem()
	{

	}

    public override void Init()
    {
        parent.castCost = 3;
    }

    /// <summary>
    /// Only one copy per side: if any of the caster's items already has card number 141, casting is
    /// refused.
    /// </summary>
    public override bool CanCast()
    {
        for (int i = 0; i < GameModel.ItemsCount(); i++)
        {
            if (GameModel.GetItems(i).cardNumber == 141)
            {
                return false;
            }
        }

        return true;
    }

    public override void OnCast()
    {
        // Cleared before the item joins play, so a card that died earlier grants its bonus again.
        killed = false;
        GameModel.AddItem(parent);

        // Without this pass the +2 would not appear until something else called UpdateAttack on
        // each ally.
        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            WarriorCard ally = GameModel.GetAlly(i);
            ally.UpdateAttack();
        }
    }

    public override void OnSummoned(WarriorCard card)
    {
        // Only the owner's newly summoned cards recompute, since the bonus never applies to the
        // other side.
        if (card.ownerSide == parent.ownerSide)
        {
            card.UpdateAttack();
        }
    }

    /// <summary>
    /// The bonus depends on ownerSide, so a card that changes sides must recompute its attack.
    /// </summary>
    public override void ChangeControl(WarriorCard card)
    {
        Debug.Log("Bloodlust: ChangeControl");
        card.UpdateAttack();
    }

    /// <summary>
    /// The item destroys itself at the first turn end after it is cast, so the bonus lasts a single
    /// turn.
    /// </summary>
    public override void OnTurnEnd()
    {
        parent.DestroyCard();
    }

    public override void OnKilled(WarriorCard killer)
    {
        killed = true;
        // AlliesCount and GetAlly take no side here, so the current side is switched to the
        // owner's for the loop and then restored; otherwise the wrong side's allies would
        // recompute.
        int oldSide = GameModel.CurSide();
        GameModel.SetCurSide(parent.ownerSide);

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            WarriorCard ally = GameModel.GetAlly(i);
            ally.UpdateAttack();
        }

        GameModel.SetCurSide(oldSide);
    }

    /// <summary>
    /// Gives +2 to the owner's Ally cards while the item is alive, so an ally with 3 attack shows 5
    /// after UpdateAttack; heroes and enemy cards get 0.
    /// </summary>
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

    /// <summary>
    /// Scores two thirds of a point per ally that is not exhausted and can attack: 3 such allies
    /// give 3 * 2 / 3 = 2.0, none gives -100.
    /// </summary>
    public override float AI_ActionScore()
    {
        if (!CanCast())
        {
            return -100;
        }

        int allyCount = 0;

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            WarriorCard ally = GameModel.GetAlly(i);

            if (!ally.isExhausted && ally.CanAttack())
            {
                allyCount++;
            }
        }

        if (allyCount == 0)
        {
            return -100;
        }
        else
        {
                float score = allyCount * 2.0f;
                return score / 3.0f;
        }        
    }    
}

//142
public class FireballDrawSpell : SpecificCard
{
	public FireballDrawSpell()
	{
	}

    public override void Init()
    {
        parent.castCost = 3;
    }

    public override bool CanCast()
    {
        return true;
    }
    
    public override void OnCast()
    {
        // The caster always draws one card; the burn only follows when the enemy has more
        // resources, e.g. enemy 5 against own 4 loses its first resource, while 4 against 4
        // returns after the draw.
        MoveCastCardToGraveyard();
        GameModel.Draw(GameModel.CurSide());

        if (GameModel.EnemyResourcesCount() <= GameModel.ResourcesCount())
        {
			return;
        }

        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        DoEffect("sfx/Fireball", GameModel.GetEnemyResource(0), 3);
        // 99 damage is used so the first enemy resource is destroyed whatever its health.
        GameModel.GetEnemyResource(0).Damage(99, 3);
    }
}

//143
public class SharedBurnSpell : SpecificCard
{
	public SharedBurnSpell()
	{
	}

    public override void Init()
    {
        parent.castCost = 4;
    }

    public override bool CanCast()
    {
        return true;
    }
    
    public override void OnCast()
    {
        MoveCastCardToGraveyard();
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        UpdateHand();
        BlockInput(2);

        // Both heroes lose all shadow energy and take 2 damage, the caster's hero first.
        WarriorCard hero = GameModel.GetHero();
        hero.SetShadowEnergy(0);
        hero.Damage(2, 0f);
       
        hero = GameModel.GetEnemyHero();
        hero.SetShadowEnergy(0);
        hero.Damage(2, 0f);
    }

    /// <summary>
    /// Terms add up: a hero at 12 health against an enemy at 4 scores 20 + 100 = 120; a hero at 4
    /// gets both penalties, -200, before any bonus.
    /// </summary>
    public override float AI_ActionScore()
    {
        float score = 0.0f;
        WarriorCard hero = GameModel.GetHero();
        WarriorCard enemy = GameModel.GetEnemyHero();

        if (hero.curHealth > enemy.curHealth)
        {
            score += 20;
        }
        
        if (hero.curHealth < 10)
        {
            score -= 100;
        }

        if (hero.curHealth < 5)
        {
            score -= 100;
        }

        if (enemy.curHealth < 5)
        {
            score += 100;
        }

        // Favoured when the caster has little shadow energy to lose and the enemy has at least 3.
        if (hero.shadowEnergy <= 1 && enemy.shadowEnergy >= 3)
        {
            score += 50;
        }

        return score;
    }
}

//144
public class DoubleFireballSpell : SpecificCard
{
	public DoubleFireballSpell()
	{
	}

    public override void Init()
    {
        parent.castCost = 1;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override List<WarriorCard> GetTargets()
    {
        return GetTargets_AllEnemyItems();
    }

    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }

    /// <summary>
    /// Trades the caster's first resource for the chosen enemy item, destroying both with 99
    /// damage.
    /// </summary>
    public override void OnCast()
    {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        MoveCastCardToGraveyard();
        DoEffect("sfx/Fireball", GameModel.GetResource(0), 3);
        DoEffect("sfx/Fireball", targets[0], 3);
        GameModel.GetResource(0).Damage(99, 3);
        targets[0].Damage(99, 3); 
    }
    
    public override float AI_ActionScore()
    {
        if (!CanCast())
        {
            return -100;
        }

        // Requires at least 6 resources, so at least 5 remain after one is burned.
        if (GameModel.ResourcesCount() <= 5)
        {
            return -100;
        }

        return 50;
    }
}

//145
public class PlagueTotem : SpecificCard
{
	public PlagueTotem()
	{
	}

    public override void Init()
    {
        parent.castCost = 3;
        // Marks the card as an item for the shared helpers.
        parent.isItemCard = true;
    }

    public override void OnCast()
    {
        GameModel.AddItem(parent);
    }

    /// <summary>
    /// The ability is free and offers only enemy items with card number 136; CanUseAbility is true
    /// only when at least one exists.
    /// </summary>
    public override int AbilityCost()
    {
        return 0;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override List<WarriorCard> GetAbilityTargets()
    {
        List<WarriorCard> res = new List<WarriorCard>();

        for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
        {
            WarriorCard curCard = GameModel.GetEnemyItem(i);

            if (curCard.cardNumber == 136)
            {
                res.Add(curCard);
            }
        }

        return res;
    }

    public override bool CanCast()
    {
        // Passes this card's own number to the inherited one-copy check.
        return CanCastOnlyOneItem(145);
    }

    public override bool CanUseAbility()
    {
        if (GetAbilityTargets().Count > 0)
        {
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// At each turn start every ally on both sides takes 1 damage.
    /// </summary>
    public override void OnTurnStart()
    {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            WarriorCard ally = GameModel.GetAlly(i);
            ally.Damage(1, 0.2f);
        }

        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            WarriorCard ally = GameModel.GetEnemyAlly(i);
            ally.Damage(1, 0.2f);
        }
    }
}

//146
public class WoundedRageItem : SpecificCard
{
	public WoundedRageItem()
	{
	}

    public override void Init()
    {
        parent.castCost = 2;
        parent.isItemCard = true;
    }

    public override void OnCast()
    {
        GameModel.AddItem(parent);

        for(int i = 0; i < GameModel.AlliesCount(); i++)
        {
            WarriorCard ally = GameModel.GetAlly(i);
            ally.UpdateAttack();
        }
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem(146);
    }

    public override int GetAttackValueChange(WarriorCard card)
    {
        if (card.ownerSide == parent.ownerSide)
        {
            if (card.cardType == CardTypeEnum.Ally)
            {
                if (card.curHealth < card.maxHealth)
                {
                    return 1;
                }
            }
        }

        return 0;        
    }
}

//147
public class ShackleAttachment : SpecificCard
{
    /// <summary>
    /// The target's protector and defender state before shackling, kept so Detatch can give them
    /// back.
    /// </summary>
    bool oldProtector = false;
    bool oldDefender = false;

	public ShackleAttachment()
	{
	}

    public override void Init()
    {
        parent.castCost = 2;
        oldProtector = false;
        oldDefender = false;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override List<WarriorCard> GetTargets()
    {
        return GetTargets_EnemyAllies_ForAttachment();
    }

    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }

    public override void OnCast()
    {
        // Attach first, then record the old state, then strip defender status and remove the
        // target from the protector list; recording after the removal would always store false.
        targets[0].AttachCard(parent);

        if (GameModel.ProtectorContains(targets[0]))
        {
            oldProtector = true;
        }

        oldDefender = targets[0].isDefender;
        targets[0].isDefender = false;
        GameModel.RemoveProtector(targets[0]);
    }

    /// <summary>
    /// Unparents the visual so it is not destroyed with the target, drops this card from the
    /// target's attachments and destroys it.
    /// </summary>
    public override void Detatch()
    {
        if (parent.gameObject)
        {
            parent.gameObject.transform.parent = null;
        }

        WarriorCard attachedTo = parent.attachedTo;
        attachedTo.attachedCards.Remove(parent);
        parent.DestroyCard();

        // The old state is given back only when the card is still alive and
        // GameModel.AlliesContains finds it.
        if (attachedTo.curHealth > 0)
        {
            if (GameModel.AlliesContains(attachedTo))
            {
                attachedTo.isDefender = oldDefender;

                if (oldProtector)
                {
                    GameModel.AddProtector(attachedTo);
                }
            }
        }
    }

    /// <summary>
    /// Cards other than the shackled one are unaffected; the shackled card cannot be targeted while
    /// its owner is the current side.
    /// </summary>
    public override bool CanBeTargeted(WarriorCard check)
    {
        if (check != parent.attachedTo)
        {
            return true;
        }

        if (check.ownerSide == GameModel.CurSide())
        {
            return false;
        }

        return true;
    }   
}

//148
public class SunderSpell : SpecificCard
{
	public SunderSpell()
	{
	}

    public override void Init()
    {
        parent.castCost = 4;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    /// <summary>
    /// Offers enemy items that are weapons or armour and report CanBeTargeted.
    /// </summary>
    public override List<WarriorCard> GetTargets()
    {
        List<WarriorCard> res = new List<WarriorCard>();

        for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
        {
            WarriorCard foundCard = GameModel.GetEnemyItem(i);

            if (foundCard.CanBeTargeted())
            {
                if (foundCard.cardType == CardTypeEnum.Weapon || foundCard.cardType == CardTypeEnum.Armor)
                {
                    res.Add(foundCard);
                }
            }
        }

        return res;
    }

    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }
    
    public override void OnCast()
    {
        MoveCastCardToGraveyard();
        // Lowers durability by 2 directly, then calls DecreaseDurability on the same card.
        targets[0].durability -= 2;
        targets[0].DecreaseDurability();
    }
}

//149
public class ShadowSurgeSpell : SpecificCard
{
	public ShadowSurgeSpell()
	{
	}

    public override void Init()
    {
        parent.castCost = 4;
    }
    
    public override void OnCast()
    {
        MoveCastCardToGraveyard();
        // Adds 3 to the caster's hero's current shadow energy; with no CanCast override the base
        // rule applies.
        GameModel.GetHero().SetShadowEnergy(GameModel.GetHero().shadowEnergy + 3);
    }
}

//150
public class RecycleSpell : SpecificCard
{
	public RecycleSpell()
	{
	}

    public override void Init()
    {
        parent.castCost = 4;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    /// <summary>
    /// Stops at the first Ally, so the list holds zero or one card and the player never chooses.
    /// </summary>
    public override List<WarriorCard> GetTargets()
    {
        List<WarriorCard> res = new List<WarriorCard>();

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            WarriorCard checkMe = GameModel.GetAlly(i);

            if (checkMe.cardType == CardTypeEnum.Ally)
            {
                res.Add(checkMe);
                break;
            }
        }
        return res;
    }

    public override bool CanCast()
    {
        // An empty deck blocks casting, since the card's only payoff is drawing.
        if (GameModel.DeckCount() == 0)
        {
            return false;
        }

        return GetTargets().Count > 0;
    }
    
    public override void OnCast()
    {
        // Draws min(castCost, 3): a cost-5 ally gives 3 cards, a cost-2 ally gives 2. The cost is
        // read before the ally is destroyed.
        int res = targets[0].castCost < 3 ? targets[0].castCost : 3;
        targets[0].DestroyCard();

        for (int i = 0; i < res; i++)
        {
            GameModel.Draw(parent.ownerSide);
        }
    }
}
