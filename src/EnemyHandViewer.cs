/*
 * An item that reveals the enemy hand and gives the owner's allies +1 attack. OnCast registers it,
 * turns the view on, draws a card and recomputes ally attack. OnTurnEnd, which OnKilled also
 * calls, moves it to the graveyard, turns the view off and recomputes attack again.
 */
using UnityEngine;

public class EnemyHandViewer : SpecificCard {

    public EnemyHandViewer()
    {
    }

    public override void Init()
    {

        parent.castCost = 3;
    }

	public override bool CanCast()
	{
		return CanCastOnlyOneItem(102);
	}

    public override void OnCast()
    {

        GameModel.AddItem(parent);
		GameModel.SetCanViewEnemyHand (true);

		GameModel.Draw (GameModel.CurSide ());
		for (int i = 0; i < GameModel.AlliesCount (); i++) {
			WarriorCard c = GameModel.GetAlly (i);
			c.UpdateAttack ();
		}
	}

	public override void OnSummoned (WarriorCard card)
	{
		// Only allies of the owner's side need a recompute, since only they receive the bonus.
		if (card.ownerSide != parent.ownerSide || card.cardType != CardTypeEnum.Ally)
			return;

		card.UpdateAttack ();
	}

	public override void OnKilled (WarriorCard killer)
	{
		OnTurnEnd ();	
	}

	public override void OnTurnEnd ()
	{

		GameModel.AddGraveyard (parent);
		GameModel.SetCanViewEnemyHand (false);
		for (int i = 0; i < GameModel.AlliesCount (); i++) {
			WarriorCard c = GameModel.GetAlly (i);
			c.UpdateAttack ();
		}
	}

	public override int GetAttackValueChange (WarriorCard card)
	{
		// Applies +1 only to the owner's cards of type Ally.
		if (card.ownerSide != parent.ownerSide)
			return 0;
		if (card.cardType != CardTypeEnum.Ally)
			return 0;

		return 1;
	}
    
}
