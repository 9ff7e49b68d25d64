/*
 * Costs 3 and moves the last card of the enemy deck into a hand, switching its owner.
 */
using UnityEngine;

public class RecallEnemyTopCard : SpecificCard
{
    public RecallEnemyTopCard()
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

        // Nothing is taken when the hand is full. An empty enemy deck instead deals 1 damage to
        // the enemy hero.
        bool doIt = true;

        if (GameModel.HandCount() == GameModel.MaxHandSize())
        {
            doIt = false;
        }

        if (GameModel.EnemyDeckCount() == 0)
        {
            GameModel.GetEnemyHero().Damage(1, 0.1f);
            doIt = false;
        }

        if (doIt)
        {
            int c = GameModel.EnemyDeckCount() - 1;
            WarriorCard card = GameModel.GetEnemyDeck(c);

            GameModel.RemoveDeck(card);
            // 1 - ownerSide swaps side 0 and side 1.
            card.ownerSide = 1 - card.ownerSide;
            GameModel.AddHand(card);

            if (card.gameObject != null)
            {
                // The card is rotated only when it now belongs to side 1 and the game is not
                // observing. In either case it is lifted 2 units.
                if (card.ownerSide == 1 && !GameManager.mp.IsObserving)
                {
                    sTween.rotateBy(card.gameObject, 0.5f, 0f, 0f, 0f, -0.5f);
                }

                Vector3 pos = card.gameObject.transform.position;
                pos.y = pos.y + 2;
                card.gameObject.transform.position = pos;
            }
        }

    }
    public override float AI_ActionScore()
    {
        return 100;

    }
}
