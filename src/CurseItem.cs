/*
 * An item that lowers the attack of each opposing ally by 1 while it is in play. OnCast registers
 * the item and makes every enemy ally recompute attack, and OnSummoned does the same for newly
 * summoned opposing cards. OnKilled sets killed before the recompute, so GetAttackValueChange
 * returns 0 and the penalty is lifted.
 */
using UnityEngine;

public class CurseItem : SpecificCard {
	
	/// <summary>
	/// Set on kill and reset on cast. While it is true, the attack penalty is suppressed.
	/// </summary>
	private bool killed = false;

	public CurseItem()
	{
	}
	
	public override void Init()
	{
		
		parent.castCost = 3;
		parent.isItemCard = true;
	}
	
	public override int NumberOfTargets()
	{
		
		return 0;
	}


    public override bool CanCast()
    {
        return CanCastOnlyOneItem(100); 
    }

	public override void OnKilled (WarriorCard killer)
	{
		killed = true;
		parent.StopEffect("sfx/CursePriest");
		// The side is switched to the owner so the enemy allies are the opposing ones, whoever's turn it is.
		int tempSide = GameModel.CurSide ();
		GameModel.SetCurSide (parent.ownerSide);
		    for (int i = 0; i < GameModel.EnemyAlliesCount (); i++) {
			WarriorCard c = GameModel.GetEnemyAlly (i);
			c.UpdateAttack ();
		}
		GameModel.SetCurSide (tempSide);
	}
	
	public override void OnSummoned (WarriorCard card)
	{
		if (card.ownerSide == parent.ownerSide)
			return;
		card.UpdateAttack ();
	}
		
	public override void OnCast()
	{
		
		killed = false;
		GameModel.AddItem(parent);

		    for (int i = 0; i < GameModel.EnemyAlliesCount (); i++)
		    {
			    WarriorCard c = GameModel.GetEnemyAlly(i);
			    c.UpdateAttack ();
		    }

		parent.StartEffect ("sfx/CursePriest");
	}



    /// <summary>
    /// Gives -1 only to an opposing card of type Ally while the item is alive. Own cards, non-ally
    /// types and the killed state all give 0.
    /// </summary>
    public override int GetAttackValueChange(WarriorCard card)
    {
		if (killed)
			return 0;
		if (card.ownerSide == parent.ownerSide)
			return 0;
		if (card.cardType != CardTypeEnum.Ally)
			return 0;

		return -1;
    }

    public override float AI_ActionScore()
    {
        if (!CanCast())
            return -100f;

        return 100f;
    }

}
