/// <summary>
/// 3-cost spell that draws one card for its owner for each enemy ally on the board.
/// </summary>
public class MassDrawSpell : SpecificCard
{
	public MassDrawSpell()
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
		// The owner's side is read once and used for every draw in the loop.
		int side = parent.ownerSide;
		MoveCastCardToGraveyard();
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		this.BlockInput(1f);

		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			GameModel.Draw(side);
		}
	}

	public override float AI_ActionScore()
	{
		int numCanDraw = GameModel.HandCount();
		int lastHandSlot = GameModel.MaxHandSize() - 1;
		int numDeckDraw = GameModel.EnemyAlliesCount();

		// Worked example with MaxHandSize 8 and 5 cards in hand: lastHandSlot is 7. With 3 enemy
		// allies the hand reaches 8, which fits, so the score is 100. With 4 enemy allies the hand
		// would reach 9, which exceeds 8, so the score is -100. Zero or one enemy ally also gives
		// -100.
		if (numDeckDraw == 0 || numCanDraw > lastHandSlot)
		{
			return -100f;
		}

		if (numDeckDraw + numCanDraw > lastHandSlot + 1)
		{
			return -100f;
		}

		if (numDeckDraw == 1)
		{
			return -100f;
		}

		return 100f;
	}
}
