/*
 * Costs 3, sets every resource back to 0 for its owner, then activates the action game state
 * again.
 */
using UnityEngine;

public class ManaRefillCard : SpecificCard
{
    public ManaRefillCard()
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
        MoveCastCardToGraveyard();

        for (int i = 0; i < GameModel.ResourcesCount(); i++)
        {
            GameModel.GetResource(i).SetCard(0, parent.ownerSide);
        }

        GameModel.GameStateActivate(GameModel.GameStateType.action);
    }
    /// <summary>
    /// Scores 100 only when resource count minus availableMana exceeds 3 and some hand card costs
    /// more than availableMana but less than the resource count. For example, with 8 resources, 2
    /// available and a 5-cost card in hand, it scores 100.
    /// </summary>
    public override float AI_ActionScore()
    {
        int resourcesCount = GameModel.ResourcesCount();

        if (resourcesCount - GameModel.availableMana <= 3)
        {
            return -100;
        }

        for (int i = 0; i < GameModel.HandCount(); i++)
        {
            int c = GameModel.GetHand(i).castCost;
            if (c < resourcesCount && c > GameModel.availableMana)
            {
                return 100;
            }
        }

        return -100;
    }
}
