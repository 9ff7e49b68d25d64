/// <summary>
/// 3-cost spell that deals 99 damage to one enemy Armor or Weapon item. GetTargets lists only those
/// item types from the enemy item row, so CanCast is false when the opponent has none. The AI
/// scores it 100 whenever it is castable.
/// </summary>
public class ShatterEquipmentSpell : SpecificCard
{
	public ShatterEquipmentSpell()
	{
	}

	public override void Init()
	{
		parent.castCost = 3;
	}

	public override void OnCast()
	{
		MoveCastCardToGraveyard();
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		DoEffect("sfx/FireBall", targets[0], 3f);
		targets[0].Damage(99, 3f);
	}

	public override int NumberOfTargets()
	{
		return 1;
	}

	public override System.Collections.Generic.List<WarriorCard> GetTargets()
	{
		System.Collections.Generic.List<WarriorCard> list = new System.Collections.Generic.List<WarriorCard>();

		for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
		{
			WarriorCard card = GameModel.GetEnemyItem(i);
			if (card.cardType == CardTypeEnum.Armor || card.cardType == CardTypeEnum.Weapon)
			{
				list.Add(card);
			}
		}

		return list;
	}

	public override bool CanCast()
	{
		return (GetTargets().Count > 0);
	}

	public override float AI_ActionScore()
	{
		if (CanCast())
		{
			return 100f;
		}

		return -100f;
	}
}
