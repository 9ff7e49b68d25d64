/*
 * Costs 3 and needs a hero below max health plus at least one Ally card in the graveyard. It
 * removes each Ally card from the graveyard, destroys its object after 2 seconds, and heals the
 * hero by 2 per card.
 */
using UnityEngine;

public class SoulReaperCard : SpecificCard
{
    public SoulReaperCard()
    {
    }
    public override void Init()
    {
        parent.castCost = 3;
    }
    public override bool CanCast()
    {
        if (GameModel.GetHero().curHealth == GameModel.GetHero().maxHealth)
        {
            return false;
        }
        
        for (int i = 0; i < GameModel.GraveyardCount(); i++)
        {
            if (GameModel.GetGraveyard(i).cardType == CardTypeEnum.Ally)
            {
                return true;
            }
        }

        return false;
    }
    public override void OnCast()
    {
        MoveCardOutOfTheWay();
        int total = 0;
        for (int i = 0; i < GameModel.GraveyardCount(); i++)
        {
            WarriorCard card = GameModel.GetGraveyard(i);
            if (card.cardType == CardTypeEnum.Ally)
            {
                GameModel.RemoveGraveyard(card);
                GameObject.Destroy(card.gameObject, 2f);
                total += 2;
                // After a removal the scan restarts at index 0 (the increment turns -1 into 0),
                // because removing an entry shifts the ones after it.
                i = -1;
            }

        }

        if (GameModel.CurSide() == 0)
        {
			DoEffect("sfx/SoulReaper-Player", null, 5f);
        }
        else
        {
			DoEffect("sfx/SoulReaper-Enemy", null, 5f);
        }

        GameModel.GetHero().Damage(-total, 3f);

        MoveCastCardToGraveyard();
    }
    public override float AI_ActionScore()
    {

        int total = 0;
        for (int i = 0; i < GameModel.GraveyardCount(); i++)
        {
            if (GameModel.GetGraveyard(i).cardType == CardTypeEnum.Ally)
            {
                total += 2;
            }
        }

        int hpNeeded = GameModel.GetHero().maxHealth - GameModel.GetHero().curHealth;

        // Scores 100 when the heal is at least 4 and below the missing health, or above 10. For
        // example, 3 allies heal 6, which qualifies when 8 health is missing.
        if ((total >= 4 && total < hpNeeded) || (total > 10))
        {
            return 100;
        }

        return -100;

    }
}
