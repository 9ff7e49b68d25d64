/*
 * Item that stops its owner's allies from being attacked for a set number of turns. OnCast adds it
 * to the items, blocks attacks on the current allies and sets turnCountdown to 2. OnSummoned
 * blocks allies that arrive later, and each turn start counts down and blocks again. At zero,
 * OnKilled lifts the block before the card goes to the graveyard.
 */
using UnityEngine;

public class DelayedReleaseItemCard : SpecificCard {
	
	public override void Init(){
		this.parent.castCost = 2;
	}
	
	public override bool CanCast(){
		return CanCastOnlyOneItem(61);
	}

	int turnCountdown;
	public override void OnKilled (WarriorCard killer)
	{
		// The current side is set to the owner for the loop and restored afterwards, so the allies
		// are looked up with the owner as current side.
		int oldCurSide = GameModel.CurSide();
		GameModel.SetCurSide(parent.ownerSide);
		for(int i = 0; i < GameModel.AlliesCount(); i ++){
			GameModel.GetAlly (i).SetCanBeAttacked(true);
		}
		GameModel.SetCurSide (oldCurSide);
	}

	public override void OnTurnStart ()
	{
		turnCountdown--;
		// From 2, the first turn start leaves 1 and blocks again; the second reaches 0 and
		// releases.
		if(turnCountdown == 0){
			OnKilled (null);
			MoveCastCardToGraveyard();

		} else {
			for(int i = 0; i < GameModel.AlliesCount(); i ++){
				GameModel.GetAlly(i).SetCanBeAttacked(false);
			}
		}
	}

	public override void OnSummoned (WarriorCard card)
	{
		if(card.ownerSide == parent.ownerSide){
			card.SetCanBeAttacked(false);
		}
	}

	public override void OnCast(){

		CameraControl.MoveCamera (CameraControl.CameraPosition.All);

		GameModel.AddItem(parent);
		for(int i = 0; i < GameModel.AlliesCount(); i ++){
			GameModel.GetAlly(i).SetCanBeAttacked(false);
		}
		turnCountdown = 2;
		BlockInput(1f);
	}


	/// <summary>
	/// The AI scores it 0 only when the enemy has allies and more of them than the player;
	/// otherwise -100.
	/// </summary>
	public override float AI_ActionScore ()
	{
		if(GameModel.EnemyAlliesCount() == 0){
			return -100f;
		}
		if(GameModel.AlliesCount() >= GameModel.EnemyAlliesCount()){
			return -100f;
		}
		return 0;
	}
}
