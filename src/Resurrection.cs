/*
 * Moves every ally card from the graveyard back into the deck once its effect finishes. CanCast
 * needs at least one ally in the graveyard. OnEffectDone performs the move and then sends this
 * card to the graveyard.
 */
using UnityEngine;

public class Resurrection : SpecificCard {

    public Resurrection()
    {
    }

    public override void Init()
    {

        parent.castCost = 3;
    }

    public override bool CanCast()
    {
        for (int i = 0; i < GameModel.GraveyardCount(); i++)
        {
            if (GameModel.GetGraveyard(i).cardType == CardTypeEnum.Ally)
                return true;
        }
        return false;
    }

    public override void OnCast()
    {

        MoveCardOutOfTheWay();
        MoveCameraToPlayer();

        Gameplay.CallbackFunction c = OnEffectDone;

        DoEffect("sfx/RessurectionPriest", GameModel.GetGraveyard(0), 4f, c, false);
    }

    public void OnEffectDone()
    {
        // Walks backwards so that removing a graveyard card does not shift entries that have not
        // been visited yet.
        for (int i = GameModel.GraveyardCount() - 1; i >= 0; i--)
        {
            if (GameModel.GetGraveyard(i).cardType == CardTypeEnum.Ally)
            {
                WarriorCard w = GameModel.GetGraveyard(i);
                GameModel.AddDeck(w);
                GameModel.RemoveGraveyard(w);
            }
        }

        MoveCastCardToGraveyard();
    }
}
