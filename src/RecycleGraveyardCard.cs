/*
 * Costs 5 and needs a non-empty graveyard. It moves every graveyard card into the deck and
 * shuffles it, then destroys its own object rather than going to the graveyard.
 */
using UnityEngine;

public class RecycleGraveyardCard : SpecificCard
{
    public RecycleGraveyardCard()
    {
    }
    public override void Init()
    {
        parent.castCost = 5;
    }
    public override bool CanCast()
    {
        if (GameModel.GraveyardCount() > 0)
        {
            return true;
        }

	    return false;
    }
    public override void OnCast()
    {
        MoveCardOutOfTheWay();
        while (GameModel.GraveyardCount() > 0)
        {
            // Index 0 is taken each pass because that card is removed, and the loop ends once the
            // graveyard is empty.
            WarriorCard tempCard = GameModel.GetGraveyard(0);
            GameModel.RemoveGraveyard(tempCard);
            GameModel.AddDeck(tempCard);
        }
        GameModel.ShuffleDeck(GameModel.DeckCount());
        if (parent.gameObject != null)
        {
            GameObject.Destroy(parent.gameObject);
        }
    }
    /// <summary>
    /// Returns -100 below five graveyard cards, otherwise 4 per card, so 7 cards give 28.
    /// </summary>
    public override float AI_ActionScore()
    {
        if (GameModel.GraveyardCount() < 5)
        {
            return -100;
        }

        return GameModel.GraveyardCount() * 4;

    }
}
