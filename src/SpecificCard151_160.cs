/*
 * Card behaviours numbered 151 to 160: items that stay in play and act through turn hooks,
 * one-shot spells that destroy, steal or buff targets, and an attachment that lasts until its
 * holder's next turn start. Each class uses the same SpecificCard hooks as the cards before it,
 * with targets filled from GetTargets before OnCast reads them by index. StartTargeting overrides
 * set the camera and move the cast card aside for the choice.
 */
using UnityEngine;
using System.Collections.Generic;

//151
public class RainDelayItem : SpecificCard
{
    /// <summary>
    /// Set to 2 in OnCast and lowered at each turn end, so the item is removed at the second turn
    /// end after casting.
    /// </summary>
    int turnCountdown;

	public RainDelayItem()
	{
    }

    public override void Init()
    {
        parent.castCost = 2;
    }
    
    /// <summary>
    /// Only one RainDelay may exist across both sides, checking the caster's items and then the
    /// enemy's.
    /// </summary>
    public override bool CanCast()
    {
        for (int i = 0; i < GameModel.ItemsCount(); i++)
        {
            if (GameModel.GetItems(i).cardNumber == 151)
            {
                return false;
            }
        }

        for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
        {
            if (GameModel.GetEnemyItem(i).cardNumber == 151)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// While the item is in play no Ally card can attack; other card types still can.
    /// </summary>
    public override bool CanAttack(WarriorCard check)
    {
        if (check.cardType == CardTypeEnum.Ally)
        {
            return false;
        }

        return true;
    }
    
    public override void OnKilled(WarriorCard killer)
    {
        // Removes the rain visual, found by the name given to it in OnCast.
        GameObject thePrefab = GameObject.Find("RainDelay");

        if (thePrefab != null)
        {
            GameObject.Destroy(thePrefab);
        }
    }

    public override void OnTurnEnd()
    {
        turnCountdown--;
        
        if (turnCountdown == 0)
        {
            // OnKilled is called by hand so the visual goes away before the card is destroyed.
            OnKilled(null);
            parent.DestroyCard();
        }
    }

    public override void OnCast()
    {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        GameModel.AddItem(parent);
        turnCountdown = 2;
        BlockInput(1);

        // The visual is only made when the card has a scene object, and it is renamed so OnKilled
        // can find it.
        if (parent.gameObject != null)
        {
            GameObject thePrefab = (GameObject)GameObject.Instantiate(Resources.Load("sfx/RainDelay"));
            thePrefab.name = "RainDelay";
        }
    }

    /// <summary>
    /// Played only when the enemy has more allies than the caster: 2 against 3 scores 0, 3 against
    /// 3 scores -100.
    /// </summary>
    public override float AI_ActionScore()
    {
        if (GameModel.EnemyAlliesCount() == 0)
        {
            return -100;
        }

        if (GameModel.AlliesCount() >= GameModel.EnemyAlliesCount())
        {
            return -100;
        }

        return 0;
    }
}

//152
public class ItemHijackSpell : SpecificCard
{
	public ItemHijackSpell()
	{
	}

    public override void Init()
    {
        parent.castCost = 3;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override List<WarriorCard> GetTargets()
    {
        return GetTargets_AllEnemyItems();
    }

    public override void StartTargeting()
    {
        // Clears earlier picks and shows the enemy side, where the candidate items are.
        targets.Clear();
        MoveCardOutOfTheWay();
        MoveCameraToEnemy();
    }
    
    public override void OnCast()
    {
        BlockInput(1);
        MoveCameraToEnemy();
        // The side is read before SetCard, which gets 1 - oldSide and so moves the item to the
        // other of the two sides.
        int oldSide = targets[0].ownerSide;
        GameModel.RemoveItem(targets[0]);
        // The item's own death hook runs first so its effects end on the old side, then OnCast
        // runs again for the new owner, e.g. an item whose OnCast calls AddItem joins the caster's
        // items.
        targets[0].OnKilled();
        targets[0].SetCard(targets[0].cardNumber, 1 - oldSide);
        targets[0].SetExhausted(false);
        targets[0].OnCast();
        MoveCastCardToGraveyard();
        BlockInput(1);
    }

    public override bool CanCast()
    {
        // Only checks that the enemy has an item; target filtering is left to GetTargets.
        if (GameModel.EnemyItemsCount() > 0)
        {
            return true;
        }

        return false;
    }    
}

//153
public class DeathTrapSpell : SpecificCard
{
	public DeathTrapSpell()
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

    public override List<WarriorCard> GetTargets()
    {
        return GetTargets_EnemyAllies();
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveCardOutOfTheWay();
        MoveCameraToEnemy();
    }

    public override void OnCast()
    {
        DoEffect("sfx/DeathTrap", targets[0], 3);
        // 99 damage destroys the chosen enemy ally whatever its health, and the AI picks through
        // BestTargetForDamage with the same amount.
        targets[0].Damage(99, 1.0f);
        MoveCastCardToGraveyard();
    }
    
    public override bool CanCast()
    {
        if (GameModel.EnemyAlliesCount() > 0)
        {
            return true;
        }

        return false;
    }

    public override WarriorCard AI_PickBestTarget()
    {
        return BestTargetForDamage(GetTargets(), 99);
    }
}

//154
public class BondingAttachment : SpecificCard
{
    public BondingAttachment()
	{
    }

    public override void Init()
    {
        parent.castCost = 2;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveCardOutOfTheWay();
        MoveCameraToPlayer();
    }

    public override List<WarriorCard> GetTargets()
    {
        return GetTargets_FriendlyAllies_ForAttachment();
    }

    public override void OnCast()
    {
        HideCard();
        WarriorCard target = targets[0];
        // attachedTo is set before AttachCard, then the target recomputes its attack so the +2
        // shows at once.
        parent.attachedTo = targets[0];
        target.AttachCard(parent);
        target.UpdateAttack();
    }

    public override void OnTurnStart()
    {
        // The attachment removes itself at the next turn start, so the bonus lasts until then.
        Detatch();
    }

    public override void Detatch()
    {
        if (parent.gameObject)
        {
            parent.gameObject.transform.parent = null;
        }

        WarriorCard attachedTo = parent.attachedTo;
        attachedTo.attachedCards.Remove(parent);
        parent.DestroyCard();
        // Recomputes after removal, since GetAttackValueChange gives the bonus only while this
        // card is in the attachment list.
        attachedTo.UpdateAttack();
    }

    public override bool CanCast()
    {
        if (GetTargets().Count > 0)
        {
            return true;
        }

        return false;
    }

    public override int GetAttackValueChange(WarriorCard card)
    {
        if (!card.attachedCards.Contains(parent))
        {
            return 0;
        }

        return 2;
    }
    
    /// <summary>
    /// The local list hides the targets field; scores 100 if any candidate is ready and can attack,
    /// else -100.
    /// </summary>
    public override float AI_ActionScore()
    {
        List<WarriorCard> targets = GetTargets();

        for (int i = 0; i < targets.Count; i++)
        {
            if (!targets[i].isExhausted && targets[i].isCanAttack)
            {
                return 100;
            }
        }

        return -100;
    }
}

//155
public class DrawEngineItem : SpecificCard
{
	public DrawEngineItem()
	{
	}

    public override void Init()
    {
        parent.castCost = 2;
        parent.isItemCard = true;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem(155);
    }
    
    /// <summary>
    /// Each turn start draws for the current side and each turn end draws for the other side.
    /// </summary>
    public override void OnTurnStart()
    {
        GameModel.Draw(GameModel.CurSide());
    }
    
    public override void OnTurnEnd()
    {
        GameModel.Draw(1 - GameModel.CurSide());
    }

    public override void OnCast()
    {
        GameModel.AddItem(parent);
    }
}

//156
public class TwinBlessingSpell : SpecificCard
{
	public TwinBlessingSpell()
	{
	}
    
    public override void Init()
    {
        parent.castCost = 4;        
    }

    public override int NumberOfTargets()
    {
        return 2;
    }

    /// <summary>
    /// Every ally of the caster is offered, whatever its card type, and at least two are needed.
    /// </summary>
    public override List<WarriorCard> GetTargets()
    {
        List<WarriorCard> res = new List<WarriorCard>();

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            WarriorCard foundCard = GameModel.GetAlly(i);
            res.Add(foundCard);
        }

        return res;
    }

    public override bool CanCast()
    {
        return GetTargets().Count >= NumberOfTargets();
    }
    
    public override void OnCast()
    {
        // Max health rises before the heal, e.g. a card at 4 of 4 becomes 4 of 6 and then heals 2.
        targets[0].maxHealth += 2;
        targets[0].Heal(2);
        targets[1].maxHealth += 2;
        targets[1].Heal(2);
    }
}

//157
public class MassDrawSpell2 : SpecificCard
{
	public MassDrawSpell2()
	{
	}

    public override void Init()
    {
        parent.castCost = 2;        
    }

    public override void OnCast()
    {
        MoveCastCardToGraveyard();
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);

        // Three rounds of one draw each, side 0 before side 1, give both sides 3 cards.
        for (int i = 0; i < 3; i++)
        {
            GameModel.Draw(0);
            GameModel.Draw(1);
        }
        
        BlockInput(1);
    }
}

//158
public class ResurrectArmorSpell : SpecificCard
{
	public ResurrectArmorSpell()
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

    public override List<WarriorCard> GetTargets()
    {
        List<WarriorCard> res = new List<WarriorCard>();

        // Takes the first weapon or armour found in the graveyard only, so the list holds at most
        // one card.
        for (int i = 0; i < GameModel.GraveyardCount(); i++)
        {
            WarriorCard foundCard = GameModel.GetGraveyard(i);

            if (foundCard.cardType == CardTypeEnum.Weapon || foundCard.cardType == CardTypeEnum.Armor)
            {
                res.Add(foundCard);
                break;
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
        // Removed from the graveyard before being added to the hand, so the card is never in both.
        GameModel.RemoveGraveyard(targets[0]);
        GameModel.AddHand(targets[0]);
    }
}

//159
public class ItemBanishSpell : SpecificCard
{
	public ItemBanishSpell()
	{
	}

    public override void Init()
    {
        parent.castCost = 3;
    }
    
    public override bool CanCast()
    {
        return GameModel.ItemsCount() > 0;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override List<WarriorCard> GetTargets()
    {
        List<WarriorCard> res = new List<WarriorCard>();

        for (int i = 0; i < GameModel.ItemsCount(); i++)
        {
            res.Add(GameModel.GetItems(i));
        }

        return res;
    }

    public override void StartTargeting()
    {
        MoveCardOutOfTheWay();
        MoveCameraToPlayer();
    }

    public override void OnCast()
    {
        // Destroys one of the caster's own items with 99 damage, then draws two cards.
        targets[0].Damage(99);
        GameModel.Draw(parent.ownerSide);
        GameModel.Draw(parent.ownerSide);
    }
}

//160
public class HeavyPurgeSpell : SpecificCard
{
	public HeavyPurgeSpell()
	{
	}

    public override void Init()
    {
        parent.castCost = 5;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    /// <summary>
    /// Offers items of cost 5 or more from both sides, the caster's first.
    /// </summary>
    public override List<WarriorCard> GetTargets()
    {
        List<WarriorCard> res = new List<WarriorCard>();

        for (int i = 0; i < GameModel.ItemsCount(); i++)
        {
            WarriorCard foundCard = GameModel.GetItems(i);

            if (foundCard.castCost >= 5)
            {
                res.Add(foundCard);
            }
        }

        for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
        {
            WarriorCard foundCard = GameModel.GetEnemyItem(i);

            if (foundCard.castCost >= 5)
            {
                res.Add(foundCard);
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
        // Destroyed outright, then the caster draws one card.
        targets[0].DestroyCard();
        GameModel.Draw(parent.ownerSide);
    }
}
