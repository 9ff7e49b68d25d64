/*
 * Costs 1 and returns one item costing 4 or less, from either side, to a hand. CanCast requires at
 * least one such item. Targets list enemy items first, then the caster's own.
 */
using UnityEngine;
using System.Collections.Generic;

public class RetrieveItemCard : SpecificCard
{
    public RetrieveItemCard()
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
        List<WarriorCard> t = new List<WarriorCard>();

        WarriorCard card;
        for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
        {
            card = GameModel.GetEnemyItem(i);
            if (card.castCost <= 4)
            {
                t.Add(card);
            }
        }
        for (int i = 0; i < GameModel.ItemsCount(); i++)
        {
            card = GameModel.GetItems(i);
            if (card.castCost <= 4)
            {
                t.Add(card);
            }
        }
        return t;
    }
    public override void StartTargeting()
    {

        MoveCardOutOfTheWay();

        targets.Clear();

        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
    }

    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }

    /// <summary>
    /// This card goes to the graveyard first. Then the chosen item is removed from play and added
    /// through AddHand.
    /// </summary>
    public override void OnCast()
    {
        MoveCastCardToGraveyard();

        GameModel.RemoveItem(targets[0]);
        GameModel.AddHand(targets[0]);
    }
}
